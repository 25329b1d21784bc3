/*
 * Holds a loading texture and a flag that the first Update call clears.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScreen : MonoBehaviour {

    public Texture loadingTexture;

    bool loading = true;

    void Awake()
    {
      
    }

    void Update()
    {
        loading = false;
    }
}
