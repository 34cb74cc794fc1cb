public static class Backpack
{
	public static IBackPack Instance
	{
		get { throw new System.NotImplementedException("backpack"); }
	}
}
