/*
 * Points MainCam from this object's position toward target each frame and adds CameraShake's
 * rotation when its x component is nonzero, so a CameraShake must sit on the same object.
 */
using UnityEngine;

public class LookAt : MonoBehaviour
{
    public Transform target;
    public Transform MainCam;

    void Update()
    {
        if (target == null)
            return;

        Vector3 direction = target.position - transform.position;
        Quaternion rotation = Quaternion.LookRotation(direction);

        if(GetComponent<CameraShake>().targetRotation.x != 0)
        {
            rotation *= GetComponent<CameraShake>().targetRotation;
        }

        MainCam.rotation = rotation;
    }
}
