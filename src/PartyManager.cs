public static class PartyManager
{
	public static IVikingParty Party
	{
		get { throw new System.NotImplementedException("party"); }
	}

	public static void RequestSave()
	{
		throw new System.NotImplementedException("party");
	}
}
