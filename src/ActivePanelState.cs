/// <summary>
/// which menu panel is showing: home, vehicle selection and level selection, home first.
/// </summary>
[System.Serializable]
public class ActivePanelState
{
    public bool[] PanelState = { true, false, false };
}
