/// <summary>
/// Builds a viking party on request.
/// </summary>
public interface IVikingPartyFactory
{
	IVikingParty ConstructParty ();
}
