using UnityEngine;

/// <summary>
/// the level's state: in play, complete or failed, and what a finished level saves for the menu.
/// </summary>
public class GamePlay : MonoBehaviour {

    /// <summary>
    /// true while the level is in play
    /// </summary>
    public bool GameStart;
    /// <summary>
    /// coins given for completing the level
    /// </summary>
    public int levelReward = 5000;

    private float startTime;
    private bool levelCompleted;

    void Start()
    {
        GameStart = true;
        startTime = Time.time;
        GetComponent<CamHandler>().AssignCamTarget();
        GetComponent<PlayerFlow>().SetLevelTarget(GameObject.FindGameObjectsWithTag("Star").Length);
        LevelUI.manager.updateHealth();
    }

    /// <summary>
    /// unlocks the next level, saves the best time and the reward, and shows the complete panel.
    /// </summary>
    public void LevelComplete()
    {
        if (!GameStart)
        {
            return;
        }
        GameStart = false;
        levelCompleted = true;
        int set = PlayerPrefs.GetInt("carS");
        int level = PlayerPrefs.GetInt("CurrentLevel" + set);
        if (PlayerPrefs.GetInt("LevelUnlocked" + set) < level + 1)
        {
            PlayerPrefs.SetInt("LevelUnlocked" + set, level + 1);
        }
        int time = (int)(Time.time - startTime);
        int bestTime = PlayerPrefs.GetInt("LevelBestTime" + set + level);
        if (bestTime == 0 || time < bestTime)
        {
            PlayerPrefs.SetInt("LevelBestTime" + set + level, time);
        }
        PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") + levelReward);
        LevelUI.manager.completePanel.SetActive(true);
    }

    public void LevelFailed()
    {
        if (!GameStart)
        {
            return;
        }
        GameStart = false;
        LevelUI.manager.failedPanel.SetActive(true);
    }

    /// <summary>
    /// shows the end panel, from which the player can continue at the last check point.
    /// THE END fails the level first (PlayerFlow), so the end panel takes the failed panel's place.
    /// </summary>
    public void ShowTheEnd()
    {
        if (levelCompleted)
        {
            return;
        }
        LevelUI.manager.failedPanel.SetActive(false);
        LevelUI.manager.endPanel.SetActive(true);
    }
}
