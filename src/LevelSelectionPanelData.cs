using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionPanelData : MonoBehaviour {

    /// <summary>
    /// code for the slide 
    /// </summary>
    public enum SlideType { FromBottom, FromTop, FromLeft, FromRight}
    public SlideType slideType;
    public enum buttonLayout { SliderButton, onScreen }
    public buttonLayout currenButtonLayout = buttonLayout.onScreen;
    public float rectDistance;
    public int onScreenButton;

    /// <summary>
    /// button layout type for vehicle selection
    /// </summary>
    /// <returns></returns>
    public int LayoutType() 
    {
        return (int)currenButtonLayout;
    }

    /// <summary>
    /// return next slide direction depends on the direction
    /// </summary>
    /// <returns></returns>
    public int slideDirection() 
    {
        return (int)slideType;
    }
}
