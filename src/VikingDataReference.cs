/// <summary>
/// Manages a serializable reference to a VikingDataReference.
/// </summary>
public class VikingDataReference {
	/// <summary>
	/// Hash number.
	/// </summary>
	private int _hash;
	/// <summary>
	/// Gets or sets the hash.
	/// </summary>
	/// <value>The hash.</value>
	public int Hash {
		// Plain field-backed property; the value is stored as given, with no range check.
		get { return _hash; }
		set { _hash = value; }
	}
}
