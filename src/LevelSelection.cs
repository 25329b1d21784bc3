using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// All the necessary components for the level selection panel display is inside this pack.
/// </summary>
[System.Serializable]
public class levelSelection
{
    public enum LevelSelectionMode { ManualSelection, AutoSelection }
    /// <summary>
    /// choose mode for manual selection, then the Level menu will show with all levels and the player will choose the level
    /// to start the game. 
    /// Auto Selection: it choose the next level automatically from the previous level success rate.
    /// </summary>
    public LevelSelectionMode LevelSelectionType;
    /// <summary>
    /// controls the level settings
    /// </summary>
    public LevelSelectionPanelData panelData;
    /// <summary>
    /// LEVEL SELECTION MODULE SETTINGS
    /// </summary>
    public int slideDirection;
    /// <summary>
    /// rect transform of the on screen activated level button screen
    /// </summary>
    public RectTransform rectObject;
    /// <summary>
    /// Position of the level button holder game object
    /// </summary>
    public GameObject LevelSelectionPanelContainer;
    /// <summary>
    /// Current level select button holders
    /// </summary>
    public GameObject targetLayout;
    /// <summary>
    /// move Target indicates the level button to be increase and decrease.
    /// </summary>
    public bool moveTarget;
    /// <summary>
    /// prevent multiple click on the ifferent level button
    /// </summary>
    public bool LoadingSelectedLevel;
    /// <summary>
    /// The given current position of the level button to be anchored 
    /// </summary>
    public Vector2 anchoredPosition;
    /// <summary>
    /// the actual starting position of the current button is assigned to this variable
    /// </summary>
    public Vector2 startingPosition;
    /// <summary>
    /// the speeed of the level panel button movement, smoothly moves the button between the two positions.
    /// </summary>
    public float smooth;
    /// <summary>
    /// Rect Distance between the two sequential level button holders, all level button holds need to be kept the same space.
    /// </summary>
    public float rectDistance;
    /// <summary>
    /// current level button set number
    /// </summary>
    public int currentButtonSet;
    /// <summary>
    /// current level button number
    /// </summary>
    public int currentButton;
    /// <summary>
    /// a length of the current level button set.
    /// </summary>
    public int totalButton;
    /// <summary>
    /// temporary button group for the multi type view change.
    /// </summary>
    public int currentButtonGroup;

    //the current saved level data
    private int LevelUnlocked;

    /// <summary>
    /// update the level text number and best time on the level selection button.
    /// analyze the level data for updated level unlock status
    /// </summary>
    public void LevelTextUpdate()
    {
        //change button state
        ChangeButtonContainer();

        // and last saved level and best time for the level data for the current car
        LevelUnlocked = PlayerPrefs.GetInt("LevelUnlocked" + currentButtonSet);
        for (int i = 0; i < targetLayout.transform.childCount; i++)
        {
            //change the holder name 
            targetLayout.transform.GetChild(i).name = (i + 1) + "_Bttn";
            //asign the panel and level number
            targetLayout.transform.GetChild(i).transform.GetChild(0).GetComponent<Text>().text = (i + 1).ToString();
            //save the best time for the holders 
            targetLayout.transform.GetChild(i).transform.GetChild(2).GetComponent<Text>().text = "BEST TIME : " + PlayerPrefs.GetInt("LevelBestTime" + currentButtonSet + i);
            //find the level success state, lock and unlock status and update the button interactable status
            if (LevelUnlocked >= i)
            {
                targetLayout.transform.GetChild(i).transform.GetChild(3).GetComponent<Button>().interactable = true;
            }
            else
            {
                targetLayout.transform.GetChild(i).transform.GetChild(3).GetComponent<Button>().interactable = false;
            }
        }
        updateLevelPanel();
    }

    /// <summary>
    /// change current level button holders to be updated 
    /// </summary>
    public void ChangeButtonContainer()
    {
        foreach (Transform child in LevelSelectionPanelContainer.transform)
        {
            child.gameObject.SetActive(false);
        }
        foreach (Transform child in LevelSelectionPanelContainer.transform.parent.transform.GetChild(0).transform)
        {
            child.gameObject.SetActive(false);
        }
        currentButtonSet = PlayerPrefs.GetInt("carS");
        targetLayout = LevelSelectionPanelContainer.transform.GetChild(currentButtonSet).gameObject;
        LevelSelectionPanelContainer.transform.parent.transform.GetChild(0).transform.GetChild(currentButtonSet).gameObject.SetActive(true);
        Debug.Log(" currentButtonSet " + currentButtonSet);
        currentButton = 0;
        targetLayout.SetActive(true);
        rectObject = targetLayout.GetComponent<RectTransform>();
        panelData = targetLayout.GetComponent<LevelSelectionPanelData>();
        rectDistance = panelData.rectDistance;
        slideDirection = panelData.slideDirection();
        if (panelData.LayoutType() == 1)
        {
            //Getting total button divided by onscreen button to get the number of sets
            totalButton = (targetLayout.transform.childCount / panelData.onScreenButton) - 1;
        }
    }

    /// <summary>
    /// set the button group with the on screen buttons
    /// </summary>
    public void setButtonLayout()
    {
        currentButtonGroup = currentButton + 1;
        for (int i = 0; i < targetLayout.transform.childCount; i++)
        {
            if (i < (panelData.onScreenButton * currentButtonGroup) && i >= (panelData.onScreenButton * (currentButtonGroup - 1)))
            {
                targetLayout.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                targetLayout.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// update the level panel holders for the button selection
    /// select each level after increase and decrease the currentButton
    /// </summary>
    public void updateLevelPanel()
    {
        if (panelData.LayoutType() == 0)
        {
            anchoredPosition.x = rectDistance * -currentButton;
            moveTarget = true;
        }
        else if (panelData.LayoutType() == 1)
        {
            setButtonLayout();
        }
        else
        {
            Debug.Log("Level Selection Panel layout not found");
        }
    }
}
