/*
 * Holds one inspector-assigned color definition for each level icon type and returns the one
 * matching an ELevelIconType, along with a bright cycle value. Each field is filled in the Unity
 * inspector, and GetSkin only maps the enum to those fields.
 */
using UnityEngine;

public class WorldNodeIconDefinition : MonoBehaviour
{
	[SerializeField]
	private WorldNodeIconColorDefinition _normal;
	[SerializeField]
	private WorldNodeIconColorDefinition _hidden;
	[SerializeField]
	private WorldNodeIconColorDefinition _superHidden;
	[SerializeField]
	private WorldNodeIconColorDefinition _optional;
	[SerializeField]
	private WorldNodeIconColorDefinition _store;
	[SerializeField]
	private WorldNodeIconColorDefinition _tavern;
	[SerializeField]
	private WorldNodeIconColorDefinition _world;
	[SerializeField]
	private WorldNodeIconColorDefinition _valhalla;
	/// <summary>
	/// Defaults to 3 until the inspector sets another value; it is exposed unchanged as
	/// BrightCycleTime.
	/// </summary>
	[SerializeField]
	private float _brightCycleSpeed = 3;

	public float BrightCycleTime {
		get{
			return _brightCycleSpeed;
		}
	}

	/// <summary>
	/// Each icon type other than NORMAL has its own case; NORMAL, and any value outside the enum,
	/// such as (ELevelIconType)99, falls to default and gets _normal.
	/// </summary>
	public WorldNodeIconColorDefinition GetSkin (ELevelIconType nodeType)
	{
		switch (nodeType) {
		case ELevelIconType.HIDDEN:
			return _hidden;
		case ELevelIconType.SUPER_HIDDEN:
			return _superHidden;
		case ELevelIconType.OPTIONAL:
			return _optional;
		case ELevelIconType.STORE:
			return _store;
		case ELevelIconType.TAVERN:
			return _tavern;
		// OTHER_WORLD maps to the field named _world.
		case ELevelIconType.OTHER_WORLD:
			return _world;
		case ELevelIconType.VALHALLA:
			return _valhalla;
		default:
			return _normal;
		}
	}
}
