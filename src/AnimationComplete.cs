/*
 * Logs a fixed message whenever animComplete is called; Start and Update are empty.
 */
using UnityEngine;

public class AnimationComplete : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

    public void animComplete() {

        Debug.Log("Animation complete do ur event");
    }
}
