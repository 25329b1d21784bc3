/*
 * Holds one vehicle panel's buy button, coin and cost texts, insufficient-funds object,
 * performance slider and lock icons.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class VehicleSelectionPanelData : MonoBehaviour {

    public Button buy;
    public Text TotalCoin;
    public Text Cost;
    public GameObject insufficient;
    public GameObject performanceSlider;
    public Image[] lockIcon;
}
