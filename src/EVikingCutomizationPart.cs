/// <summary>
/// Viking customization parts, from Main as 0 to AmbientLight as 8.
/// </summary>
public enum EVikingCutomizationPart
{
	Main = 0,
	Alternate,
	Light,
	SkinBase,
	SkinMultiply,
	SkinAdditive,
	HairBase,
	HairMultiply,
	AmbientLight
}
