using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class is responsible for the difficulty level,
/// </summary>
[System.Serializable]
public class DifficultMode
{
    /// <summary>
    /// Reference of the slider objects.
    /// </summary>
    public Slider _difficultySlider;
    /// <summary>
    /// reference of the difficulty text changer for color and text change
    /// </summary>
    public Text[] _difficltyText;
    /// <summary>
    /// on slider slide changes color.
    /// </summary>
    public Color[] _difficultyColor = new Color[0];
    /// <summary>
    /// number of difficulty mode, to update display.
    /// </summary>
    public string[] _difficultyName = { "FREE TIME", "EASY", "MEDIUM", "HARD"};

    /// <summary>
    /// sets the saved difficulty mode for initial screen.
    /// </summary>
    public void SetDefficultData()
    {
        //assign the currently playing difficlty level on the slider.
        _difficultySlider.value = PlayerPrefs.GetInt("GameMode");
        //update the text field from the current value.
        _difficltyText[0].text = _difficultyName[(int)_difficultySlider.value];
        _difficltyText[1].text = _difficultyName[(int)_difficultySlider.value];
        _difficltyText[0].color = _difficultyColor[(int)_difficultySlider.value];
        _difficltyText[1].color = _difficultyColor[(int)_difficultySlider.value];
    }
    /// <summary>
    /// change mode provide next value of the GameMode Variable.
    /// </summary>
    public void changeDifficulty()
    {
        
        _difficltyText[0].text = _difficultyName[(int)_difficultySlider.value];
        _difficltyText[1].text = _difficultyName[(int)_difficultySlider.value];
        _difficltyText[0].color = _difficultyColor[(int)_difficultySlider.value];
        _difficltyText[1].color = _difficultyColor[(int)_difficultySlider.value];
        PlayerPrefs.SetInt("GameMode", (int)_difficultySlider.value);
    }
}
