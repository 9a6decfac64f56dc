using UnityEngine.UI;

/// <summary>
/// The game's button, in one of its colours.
/// </summary>
public class UIButton : Button
{
    public enum ColorType
    {
        Blue,
        Red,
        Gray
    }
}
