/*
 * Binary file persistence under the persistent path, with a static Current that can override the
 * default adapter.
 */
using UnityEngine;

public class PersistencyAdapter : BinaryFilePersistencyAdapter
{
	private static IPersistencyAdapter _current;
	private static string BASE_PATH = StarVikingsFileInfo.PERSISTENT_PATH;
	public static readonly IPersistencyAdapter _default = new PersistencyAdapter();

	public PersistencyAdapter() : base(BASE_PATH)
	{

	}

	public static IPersistencyAdapter Current 
	{
		get{return _current != null ? _current : _default;}

		set
		{
			// Null or the default clears the override, so Current returns _default.
			if(value == null || _default == value)
			{
				_current = null;
			}
			else
			{
				_current = value;
			}
		}
	}
}
