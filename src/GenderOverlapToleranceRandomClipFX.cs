using UnityEngine;

// A sound in a male and a female voice; the mechanic class is the female one.
[System.Serializable]
public class GenderOverlapToleranceRandomClipFX
{
	[SerializeField] private OverlapToleranceRandomClipFX _male;
	[SerializeField] private OverlapToleranceRandomClipFX _female;

	public OverlapToleranceRandomClipFX GetSFX(IVikingData data)
	{
		return CVikingParty.MechanicVikingClass.Equals(data.GetVikingClass()) ? _female : _male;
	}
}
