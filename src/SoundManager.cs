/*
 * With false, loops the crowd cheer and starts it if it is silent; with true, stops looping so the
 * current play just ends.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public AudioSource CrowdCheer;

    public void _CrowdCheer(bool trigger = false) {

        CrowdCheer.loop = !trigger;
        if (CrowdCheer.isPlaying)
            return;
        if (!trigger)
            CrowdCheer.Play();
    }

}
