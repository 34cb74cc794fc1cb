/// <summary>
/// An interface that declares no members of its own.
/// </summary>
public interface IVikingClass
{
}
