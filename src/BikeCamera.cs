using UnityEngine;

/// <summary>
/// follows behind the target and looks at it.
/// </summary>
public class BikeCamera : MonoBehaviour {

    public Transform target;
    public float distance = 6f;
    public float height = 2f;

    void LateUpdate()
    {
        if (target == null)
        {
            return;
        }
        transform.position = target.position - target.forward * distance + Vector3.up * height;
        transform.rotation = Quaternion.LookRotation(target.position - transform.position);
    }
}
