public static class PartyManager
{
	private static IVikingParty _party;

	// Saved parties are not loaded yet: the party is a new game's.
	public static IVikingParty Party
	{
		get { return _party ?? (_party = new CVikingParty()); }
	}

	public static void RequestSave()
	{
		throw new System.NotImplementedException("party");
	}
}
