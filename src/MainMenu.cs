using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MainMenu : MonoBehaviour {

    /// <summary>
    /// menu panels
    /// </summary>
    public GameObject[] panels;
    private bl_SceneLoader loader;
    private int currentlevel;

    //game select class object referece

    [Header("Game Selection")]
    public GameSelect gameSelect = new GameSelect();

    //menu selectionclass object reference
    [Header("Menu Selection")]
    public MenuSelection menuSelect = new MenuSelection();

    //vehicle selection class object reference
    [Header("Vehicle Selection")]
    public vehicleSelection vehicleSelect = new vehicleSelection();

    //level Selection class object reference
    [Header("Level Selection")]
    public levelSelection levelSelect = new levelSelection();

    //defficulty Mode class object reference.
    [Header("Difficulty Mode")]
    public DifficultMode _difficultMode = new DifficultMode();

    // class reference for finding the panel state.
    [Header("Panel Active State")]
    public ActivePanelState PanelState = new ActivePanelState();

    // Use this for initialization
    void Start() {
        Time.timeScale = 1.0f;
        string _isLoginOnce = PlayerPrefs.GetString("_isLoginOnce");
        if (_isLoginOnce != "True")
        {
            PlayerPrefs.SetString("_isLoginOnce", "True");
            PlayerPrefs.SetInt("CurrentLevel" + 0, 0);
            PlayerPrefs.SetInt("LevelUnlocked" + 0, 0);
            PlayerPrefs.SetInt("car", 0);
            PlayerPrefs.SetInt("GameMode", 2);
            PlayerPrefs.SetString("AD", "True");
            PlayerPrefs.SetInt("car4", 1);
        }
        if (_isLoginOnce == "True")
        {
            print(" isLoginOnce " + _isLoginOnce);
        }
        
        fadeAllPanel();

        StartLoadingData();
    }

    /// <summary>
    /// initially the application loads all the selected game's vehicle menu in the first screen
    /// </summary>
    /// 
    public void StartLoadingData() {
        loader = (bl_SceneLoader)FindObjectOfType(typeof(bl_SceneLoader));
        ActivateMenu();
        _difficultMode.SetDefficultData();
        vehicleSelect.OnStart(gameSelect.GameListNumber(), gameSelect.GameList == GameSelect.gameList.All);
        vehicleSelect.getVehicleScene();
        ChangeCameraAngle();
        vehicleSelect.moveTarget = true;
    }

    /// <summary>
    /// active the selected menu from all the menu panel group
    /// </summary>
    public void ActivateMenu() {
        menuSelect.ActiveSelectedMenu(gameSelect.GameListNumber());
    }

    /// <summary>
    /// Player active for the 3D models,
    /// This function has been removed from the menu scripts
    /// </summary>
    public void SetPlayerActive() {
    }

    /// <summary>
    /// this function is to initialize the menu panel holders, active false all the screen display canvas groups
    /// </summary>
    /// <param name="fade"> This variable is to store the alpha from status variable</param>
    public void fadeAllPanel(bool fade = false)
    {
        for (int i = 0; i < panels.Length; i++)
        {
            if (panels[i].GetComponent<CanvasGroup>().alpha != 0.0f)
            {
                panels[i].GetComponent<Animator>().SetTrigger("alpha");
            }
            panels[i].GetComponent<CanvasGroup>().interactable = false;
            panels[i].GetComponent<CanvasGroup>().blocksRaycasts = false;
        }
    }

    /// <summary>
    /// main update function of the menu screen
    /// update for escape button, move player to target position
    /// </summary>
    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (panels[2].GetComponent<CanvasGroup>().alpha == 0.0f || panels[2].GetComponent<CanvasGroup>().alpha == 1.0f) {
                panels[2].GetComponent<Animator>().SetTrigger("Fade");
            }
        }
        if (vehicleSelect.moveTarget)
        {
            vehicleSelect.CameraTarget.transform.position =
                Vector3.Lerp(vehicleSelect.CameraTarget.transform.position,
                vehicleSelect.TargetPosition.transform.GetChild(vehicleSelect.currentPlayer).transform.position,
                vehicleSelect.CameraMoveSpeed);

            float distance = Vector3.Distance(vehicleSelect.CameraTarget.transform.position, vehicleSelect.TargetPosition.transform.GetChild(vehicleSelect.currentPlayer).transform.position);
            if (distance < 0.1f)
            {
                vehicleSelect.moveTarget = false;
            }
        }
        if (PanelState.PanelState[2] && levelSelect.moveTarget && (levelSelect.panelData.LayoutType() == 0))
        {
            if ((levelSelect.slideDirection == 0) || (levelSelect.slideDirection == 1))
            {
                levelSelect.startingPosition.y = Mathf.SmoothStep(levelSelect.startingPosition.y, levelSelect.anchoredPosition.y, levelSelect.smooth);
            }
            else if ((levelSelect.slideDirection == 2) || (levelSelect.slideDirection == 3))
            {
                levelSelect.startingPosition.x = Mathf.SmoothStep(levelSelect.startingPosition.x, levelSelect.anchoredPosition.x, levelSelect.smooth);
            }
            levelSelect.rectObject.anchoredPosition = levelSelect.startingPosition;
            
        }
    }

    /// <summary>
    /// from vehicle panel to go to home or start screen.
    /// </summary>
    public void HomeScreen()
    {

        panels[0].GetComponent<Animator>().SetTrigger("Fade");
    }

    /// <summary>
    /// from home screen to level screen change switch between panel
    /// </summary>
    public void LevelScreen()
    {
        panels[1].GetComponent<Animator>().SetTrigger("Fade");
    }

    /// <summary>
    /// State machine start button trigger
    /// starts the game alpha fade animation and invokes on the next button
    /// </summary>
    public void StartGame()
    {
        // if state machine is not in the state 1 then go ahead
        if (PanelState.PanelState[1])
        {
            return;
        }
        levelStateUpdate(1);
        ChangeCameraAngle(1);
        Invoke("delayCarVisibalShow", 1f);
        
        if (levelSelect.LevelSelectionType == levelSelection.LevelSelectionMode.AutoSelection)
        {
            _loadLevel();

        }
        else
        {
            ChangeCameraAngle(1);
            panels[0].GetComponent<Animator>().SetTrigger("Fade");
            panels[4].GetComponent<Animator>().SetTrigger("Fade");
        }
    }

    /// <summary>
    /// From level selection Screen we get the data of the level, according to the level number that is stored
    /// in the name of this buttons to load the same level.
    /// we assign the current level to the player pref save, to assign which levels data we gonna save.
    /// </summary>
    /// <param name="eventData">get the name of the current level number </param>
    public void levelLoad(BaseEventData eventData)
    {
        if (eventData.selectedObject == null)
        {
            return;
        }
        
        if (levelSelect.LoadingSelectedLevel)
        {
            return;
        }
        levelSelect.LoadingSelectedLevel = true;
        string name = eventData.selectedObject.transform.parent.gameObject.name;
        string[] s = name.Split('_');
        currentlevel = int.Parse(s[0]);

        PlayerPrefs.SetInt("CurrentLevel" + levelSelect.currentButtonSet, (currentlevel - 1));

        Invoke("_loadLevel", 0.5f);
    }

    /// <summary>
    /// delete all player prefs this function will be called when reset button is pressed 
    /// </summary>
    public void ResetGame()
    {
        PlayerPrefs.DeleteAll();
        Invoke("Start", 0.3f);
    }

    /// <summary>
    /// change mode , function is assigned to the mode change button's button listner
    /// </summary>
    /// <param name="currentMode">responsible for changing normal, hard and medium mode</param>
    public void ChangeMode(int currentMode)
    {
        PlayerPrefs.SetInt("GameMode", currentMode);
    }

    /// <summary>
    /// change difficulty assigned to the difficulty slider 
    /// </summary>
    public void changeDifficulty()
    {
        _difficultMode.changeDifficulty();
    }

    /// <summary>
    /// unlock Player for the vehicle selection as per the coin required to unlocke it.
    /// </summary>
    public void UnLockPlayer()
    {
        vehicleSelect.Buy_bttn();
    }

    /// <summary>
    /// function for camera gameobject rotation, transform to the current player, total player came from camera gameobject.
    /// </summary>
    /// <param name="NextPrev">increment or decrement the current player variable</param>
    public void MoveCamera(int NextPrev = 1)
    {
        if (NextPrev > 0)
        {
            if (vehicleSelect.currentPlayer < vehicleSelect.maxPlayerNum)
            {
                updateCameraTarget(NextPrev);
                Invoke("delayCarVisibalShow", 0.1f);
            }
        }
        else
        {
            if (vehicleSelect.currentPlayer > vehicleSelect.minPlayerNum)
            {
                updateCameraTarget(NextPrev);
                Invoke("delayCarVisibalShow", 0.1f);
            }
        }
    }


    /// <summary>
    /// ShowActivate Player. this function is to use the 3d model instead of the image of the vehicle.
    /// </summary>
    public void delayCarVisibalShow()
    {
        if (vehicleSelect._vehicleSelectionType == vehicleSelection.vehicleSelectionType.ModelOnImage)
        {
            vehicleSelect.UpdateVehicleSelectionScreen(true );
        }
    }

    /// <summary>
    /// hide the active player.
    /// </summary>
    public void delayCarHideShow()
    {
        vehicleSelect.UpdateVehicleSelectionScreen(false);
        levelSelect.moveTarget = true;
    }

    /// <summary>
    /// update the camera target of the 
    /// </summary>
    /// <param name="NextPrev">current player data</param>
    public void updateCameraTarget(int NextPrev = 1)
    {
        vehicleSelect.currentPlayer += NextPrev;
        vehicleSelect.UpdateVehicleSelectionScreen();
        vehicleSelect.Activepack();
    }

    /// <summary>
    /// this function is resposible to arrange the vehicle anc player distance for selection screen.
    /// this function is used in the editor when the editor value changes but the player distance remains same.
    /// </summary>
    public void updateVehicleDistance()
    {
        for (int i = 0; i < vehicleSelect.TotalPlayer; i++)
        {
            vehicleSelect.TargetPosition.transform.GetChild(i).transform.localPosition = new Vector3(vehicleSelect.vehicleDistance * i * -1, 0, 0);
            vehicleSelect.vehicleList.transform.GetChild(i).transform.localPosition = vehicleSelect.TargetPosition.transform.GetChild(i).transform.localPosition;
        }
    }

    /// <summary>
    /// Back to main menu from vehicle selection, called by the animation event
    /// </summary>
    public void ReturnFromVehiclePanel()
    {
        //if background panel state is active, then call the trigger and get status to zero.
        if (PanelState.PanelState[0])
        {
            return;
        }

        levelStateUpdate();
        ChangeCameraAngle();
        panels[0].GetComponent<Animator>().SetTrigger("Fade");
        panels[4].GetComponent<Animator>().SetTrigger("Fade");
        Invoke("delayCarHideShow", 1f);
    }

    //vehicle panel to level
    /// <summary>
    /// from vehicle selection to level selection screen, called by the animation event
    /// </summary>
    public void VehiclePanelToLevelSelection()
    {
        //if level panel is active then dont go ahead
        if (PanelState.PanelState[2])
        {
            return;
        }
        levelStateUpdate(2);
        ChangeCameraAngle();
        panels[4].GetComponent<Animator>().SetTrigger("Fade");
        panels[1].GetComponent<Animator>().SetTrigger("Fade");
        vehicleSelect.Drive_bttn();
        LevelSelctionState();
        Invoke("delayCarHideShow", 0.5f);
    }

    /// <summary>
    /// update level selection type, level text data
    /// </summary>
    public void LevelSelctionState()
    {
        levelSelect.LevelTextUpdate();
    }

    /// <summary>
    /// Back to vehicle panel from level selection screen, called by the animation event
    /// </summary>
    public void LevelSelectionToVehiclePanel()
    {
        //if vehicle panel is active then dont go ahead
        if (PanelState.PanelState[1])
        {
            return;
        }
        levelStateUpdate(1);
        Invoke("delayCarVisibalShow", 1.2f);
        ChangeCameraAngle(1);
        panels[4].GetComponent<Animator>().SetTrigger("Fade");
        panels[1].GetComponent<Animator>().SetTrigger("Fade");
    }

    /// <summary>
    /// level panel update
    /// </summary>
    /// <param name="NextPrev">current level button</param>
    public void MoveLevelPanel(int NextPrev = 1)
    {
        if (NextPrev > 0)
        {
            if (levelSelect.currentButton < levelSelect.totalButton)
            {
                updateLevelPanel(NextPrev);
            }
        }
        else
        {
            if (levelSelect.currentButton > 0)
            {
                updateLevelPanel(NextPrev);
            }
        }
    }

    /// <summary>
    /// update the level panel current level button
    /// </summary>
    /// <param name="NextPrev"> level panel button update</param>
    public void updateLevelPanel(int NextPrev = 1)
    {
        levelSelect.currentButton += NextPrev;
        levelSelect.updateLevelPanel();
    }

    /// <summary>
    /// panel state variable rearange.
    /// </summary>
    /// <param name="currentPanel"></param>
    public void levelStateUpdate(int currentPanel = 0)
    {
        for (int i = 0; i < PanelState.PanelState.Length; i++)
        {

            if (i != currentPanel)
            {
                PanelState.PanelState[i] = false;
            }
            else
            {
                PanelState.PanelState[i] = true;
            }
        }
    }

    /// <summary>
    /// change camera angle function will be called by the panel to panel change.
    /// </summary>
    /// <param name="panelNumber">slide between the menu panel</param>
    public void ChangeCameraAngle(int panelNumber = 0)
    {
        CamHandler camHandler = GetComponent<CamHandler>();
        if (panelNumber == 0) {
            camHandler.ChangeCamAngle(0);
        }
        else if (panelNumber == 1)
        {
            camHandler.ChangeCamAngle(1);
        }
        else if (panelNumber == 2)
        {
            camHandler.ChangeCamAngle(0);
        }

    }

    /// <summary>
    /// load level button get called by the Invoke function
    /// </summary>
    void _loadLevel()
    {
        loader.LoadLevel("Level_" + levelSelect.currentButtonSet);
    }

    /// <summary>
    /// quit button available ni the editor and standalone mode.
    /// </summary>
    public void Quit_app()
    {
        Application.Quit();
    }
}
