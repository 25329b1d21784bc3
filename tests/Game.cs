using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes as its commands do, on in-memory saved data.</summary>
static class Game
{
    static Game() { Host.Init(); }

    public static void Open(string scene, bool keepSaved = false)
    {
        if (!keepSaved) PlayerPrefs.DeleteAll();
        SceneManager.LoadScene(scene);
        PlayerLoop.Frame(Host.FrameTime);
    }

    /// <summary>Level_0 with the given car and level saved, as the menu leaves them.</summary>
    public static void Level(int car = 0, int level = 0)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("car", car);
        PlayerPrefs.SetInt("CurrentLevel0", level);
        Open("Level_0", true);
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines) Host.Run(line);
    }

    public static T Find<T>() where T : class { return Object.FindObjectOfType(typeof(T)) as T; }
    public static GameObject Obj(string name) { return GameObject.Find(name); }
    public static string Text(string name) { return Obj(name).GetComponent<Text>().text; }
    public static string Scene { get { return SceneManager.GetActiveScene().name; } }
}
