/// <summary>
/// Vertical alignment: Top is 0, Center 1, Bottom 2.
/// </summary>
public enum EVerticalAlign
{
	Top = 0,
	Center,
	Bottom
}
