/// <summary>
/// Popup title color choices, numbered 0 to 8 in declaration order.
/// </summary>
public enum EPopupTitleColor {
    LightBlue,
    Yellow,
    Red,
    StrongBlue,
    Purple,
    Orange,
    Green,
    DarkBlue,
    RadioactiveGreen
}
