using UnityEngine;

/// <summary>
/// Creates a clone of a specified game object on Awake.
/// </summary>
public class InstantiateOnAwake : MonoBehaviour 
{
	[SerializeField]
	private GameObject m_toInstantiate = null;

	/// <summary>
	/// Without a prefab nothing is created; the clone is placed exactly on this object.
	/// </summary>
	private void Awake()
	{
		if(m_toInstantiate == null)
			return;

		var instance = Instantiate( m_toInstantiate );
		instance.transform.parent = transform;
		instance.transform.localPosition = Vector3.zero;
		instance.transform.localRotation = Quaternion.identity;
		instance.transform.localScale = Vector3.one;
	}
}
