using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Splash : MonoBehaviour {

	/// <summary>
    /// loads the first screen and goes through everything.
    /// </summary>
    bl_SceneLoader loader;
	void Start () {

        loader = (bl_SceneLoader)FindObjectOfType(typeof(bl_SceneLoader));
        StartCoroutine(Wait());
	}
	
	IEnumerator Wait() 
    {
        yield return new WaitForSeconds(1.5f);
        loader.LoadLevel("MainMenu");
       
	}
}
