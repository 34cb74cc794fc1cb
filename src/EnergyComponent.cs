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

	// False, and nothing spent, when there is not enough.
	public bool Spend(int energy)
	{
		if (energy > Current)
		{
			return false;
		}
		Current -= energy;
		return true;
	}

	public void Recover(int energy)
	{
		Current = Mathf.Min(Maximum, Current + energy);
	}
}
