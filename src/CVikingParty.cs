// The viking classes. NullVikingClass is the class of an empty party slot.
public static class CVikingParty
{
	public static readonly IVikingClass ShooterVikingClass = new VikingClass("Shooter");
	public static readonly IVikingClass SneakyVikingClass = new VikingClass("Sneaky");
	public static readonly IVikingClass TankVikingClass = new VikingClass("Tank");
	public static readonly IVikingClass SniperVikingClass = new VikingClass("Sniper");
	public static readonly IVikingClass MechanicVikingClass = new VikingClass("Mechanic");
	public static readonly IVikingClass BerzerkerVikingClass = new VikingClass("Berzerker");
	public static readonly IVikingClass NullVikingClass = new VikingClass("Null");

	private class VikingClass : IVikingClass
	{
		private string _name;

		public VikingClass(string name)
		{
			_name = name;
		}

		public override string ToString()
		{
			return _name;
		}
	}
}
