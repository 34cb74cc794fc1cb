using System.Collections.Generic;
using UnityEngine;

// Marks an interface object that lasts only until the menu clears the interface.
public class InterfaceComponent : MonoBehaviour
{
	private static List<InterfaceComponent> _components = new List<InterfaceComponent>();

	private void Awake()
	{
		_components.Add(this);
	}

	private void OnDestroy()
	{
		_components.Remove(this);
	}

	public static void Clear()
	{
		foreach (var component in _components.ToArray())
		{
			Destroy(component.gameObject);
		}
		_components.Clear();
	}
}
