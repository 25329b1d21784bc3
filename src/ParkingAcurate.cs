using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// shows how accurately the car stands in the parking place.
/// </summary>
public class ParkingAcurate : MonoBehaviour {

    public static ParkingAcurate manager;
    public GameObject accuracyPanel;
    public Text accuracyText;
    public float parkAccuracy;

    void Awake()
    {
        manager = this;
    }

    public void toggleVisible(bool visible)
    {
        accuracyPanel.SetActive(visible);
    }

    public void showAccuracy()
    {
        accuracyText.text = Mathf.RoundToInt(Mathf.Clamp01(parkAccuracy) * 100) + " %";
    }
}
