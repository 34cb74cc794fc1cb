/// <summary>
/// A boolean value that can be read and written.
/// </summary>
public interface IPersistentBoolean 
{
	bool Value { get; set; }
}
