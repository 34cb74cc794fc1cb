// New vikings for sale, one of each class with random looks.
public static class CStore
{
	public static IVikingData RandomTank
	{
		get { return PartyBalance.Instance.RandomViking(CVikingParty.TankVikingClass); }
	}

	public static IVikingData RandomSneaky
	{
		get { return PartyBalance.Instance.RandomViking(CVikingParty.SneakyVikingClass); }
	}

	public static IVikingData RandomShooter
	{
		get { return PartyBalance.Instance.RandomViking(CVikingParty.ShooterVikingClass); }
	}
}
