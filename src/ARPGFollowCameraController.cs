/*
 * Holds camera presets and a follow camera that uses them. A cameraMode subclass copies its
 * distances, height and angles onto an ARPGFollowCameraController through SetValue. The controller
 * applies those fields every LateUpdate: it aims at a point above the target, keeps its current
 * distance inside the min/max range, and orbits with the target's rotation plus a pitch and yaw
 * offset.
 */
using UnityEngine;

public class cameraMode
{
    public float camYOffsetAngel;
    public float minDistance = 7f;
    public float maxDistance = 15f;
    public float targetHeight = 1.5f;
    public float camXAngel = 50f;
    public float startingDistance = 7f;
    /// <summary>
    /// The base version does nothing, and the override does not copy startingDistance.
    /// </summary>
    public virtual void SetValue(ARPGFollowCameraController cameraConfig)
    {

    }
}
[System.Serializable]
public class currentCameraMode : cameraMode
{
    public override void SetValue(ARPGFollowCameraController cameraConfig)
    {
        cameraConfig.minDistance = this.minDistance;
        cameraConfig.maxDistance = this.maxDistance;
        cameraConfig.targetHeight = this.targetHeight;
        cameraConfig.camXAngle = this.camXAngel;
        cameraConfig.camYOffsetAngel = this.camYOffsetAngel;
    }
}

/// <summary>
/// keeps the camera on the target at the target height, at the set angles and within the min and max distance.
/// </summary>
public class ARPGFollowCameraController : MonoBehaviour
{
    public Transform target;
    public float minDistance = 7f;
    public float maxDistance = 15f;
    public float targetHeight = 1.5f;
    public float camXAngle = 50f;
    public float camYOffsetAngel;

    void LateUpdate()
    {
        if (target == null)
        {
            return;
        }
        Vector3 focus = target.position + Vector3.up * targetHeight;
        // The current distance is clamped rather than reset, so the camera can drift within the
        // range; for example, 20 units away with a max of 15 puts it at 15.
        float distance = Mathf.Clamp(Vector3.Distance(transform.position, focus), minDistance, maxDistance);
        transform.rotation = target.rotation * Quaternion.Euler(camXAngle, camYOffsetAngel, 0);
        // Position is set after rotation so transform.forward is the new facing, which places the
        // camera behind the focus along it.
        transform.position = focus - transform.forward * distance;
    }
}
