using UnityEngine;

/// <summary>
/// the level scene's cars and levels; only the saved car and the saved level stay active.
/// </summary>
public class GameAssets : MonoBehaviour {

    public GameObject[] cars;
    public GameObject[] levels;

    void Awake()
    {
        int car = PlayerPrefs.GetInt("car");
        int level = PlayerPrefs.GetInt("CurrentLevel" + PlayerPrefs.GetInt("carS"));
        for (int i = 0; i < cars.Length; i++)
        {
            cars[i].SetActive(i == car);
        }
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i].SetActive(i == level);
        }
    }

    public GameObject getPlayer()
    {
        return cars[PlayerPrefs.GetInt("car")];
    }
}
