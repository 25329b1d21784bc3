using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// the level's screen: health, the complete, failed and end panels and their buttons.
/// </summary>
public class LevelUI : MonoBehaviour {

    public static LevelUI manager;
    public Text healthText;
    public GameObject completePanel;
    public GameObject failedPanel;
    public GameObject endPanel;

    /// <summary>
    /// the last check point the car passed, and the car's rotation there
    /// </summary>
    public Transform checkPointPostion;
    public Quaternion checkPointPlayerRotation;
    public bool checkPointClear;
    private bl_SceneLoader loader;

    void Awake()
    {
        manager = this;
    }

    void Start()
    {
        loader = (bl_SceneLoader)FindObjectOfType(typeof(bl_SceneLoader));
    }

    public void updateHealth()
    {
        healthText.text = "LIFE : " + PlayerFlow.manager.TotalLife;
    }

    /// <summary>
    /// end panel button: puts the car back at the last check point and plays on, or restarts the level
    /// when none was passed.
    /// </summary>
    public void continueLevel()
    {
        if (!checkPointClear)
        {
            restartLevel();
            return;
        }
        endPanel.SetActive(false);
        CarGameplay car = FindObjectOfType(typeof(CarGameplay)) as CarGameplay;
        car.transform.position = checkPointPostion.position;
        car.transform.rotation = checkPointPlayerRotation;
        car.GetComponent<Rigidbody>().velocity = Vector3.zero;
        car.showCrashPanel = false;
        ((GamePlay)FindObjectOfType(typeof(GamePlay))).GameStart = true;
    }

    public void restartLevel()
    {
        loader.LoadLevel(SceneManager.GetActiveScene().name);
    }

    public void home()
    {
        loader.LoadLevel("MainMenu");
    }
}
