using System;

// The current party: the saved one (FILE_NAME) if there is one, else a new game's from PartyBalance.
public static class PartyManager
{
	private const string FILE_NAME = "pty" + StarVikingsFileInfo.DATA_EXTENTION;

	private static IVikingParty _party;

	public static IVikingParty Party
	{
		get { return _party ?? (_party = Load() ?? PartyBalance.Instance.ConstructParty()); }
	}

	public static void RequestSave()
	{
		PersistencyAdapter.Current.Save(FILE_NAME, Party.Serialize());
	}

	private static IVikingParty Load()
	{
		string saved = PersistencyAdapter.Current.Load<string>(FILE_NAME);
		return saved != null ? BinaryAdapter.Deserialize<CVikingParty>(Convert.FromBase64String(saved)) : null;
	}
}
