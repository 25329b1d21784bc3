using UnityEngine;

/// <summary>
/// a small random rotation that LookAt adds to the camera while a shake lasts.
/// </summary>
public class CameraShake : MonoBehaviour {

    public Quaternion targetRotation = Quaternion.identity;
    private float shakeEnd;
    private float shakeAmount;

    public void ShakeCamera(float duration, float amount)
    {
        shakeEnd = Time.time + duration;
        shakeAmount = amount;
    }

    void Update()
    {
        if (Time.time < shakeEnd)
        {
            targetRotation = Quaternion.Euler(Random.Range(-shakeAmount, shakeAmount), Random.Range(-shakeAmount, shakeAmount), 0);
        }
        else
        {
            targetRotation = Quaternion.identity;
        }
    }
}
