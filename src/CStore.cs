// New vikings for sale, one of each class with random looks.
public static class CStore
{
	public static IVikingData RandomTank
	{
		get { throw new System.NotImplementedException("party"); }
	}

	public static IVikingData RandomSneaky
	{
		get { throw new System.NotImplementedException("party"); }
	}

	public static IVikingData RandomShooter
	{
		get { throw new System.NotImplementedException("party"); }
	}
}
