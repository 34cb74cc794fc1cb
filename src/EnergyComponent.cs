using UnityEngine;

public class EnergyComponent
{
	public EnergyComponent(int maximum)
	{
		Maximum = maximum;
		Current = maximum;
	}

	public int Current { get; private set; }
	public int Maximum { get; private set; }

	public void Recover(int energy)
	{
		Current = Mathf.Min(Maximum, Current + energy);
	}
}
