/*
 * Sets up every trail once at start, in edit mode as well, and recolours all of them on request.
 */
using System.Collections.Generic;
using UnityEngine;

// The lines between constellation stars.
[ExecuteInEditMode]
public class BackgroundConstelations : MonoBehaviour
{
	[SerializeField] private List<ConstelationTrail> _trails = new List<ConstelationTrail>();
	[SerializeField] private Material _material;
	[SerializeField] private float _scale = 1f;

	private void Start()
	{
		var owned = new HashSet<GameObject>();
		for (int i = 0; i < _trails.Count; i++)
		{
			// The set holds the objects of earlier trails only, so each trail is checked against
			// those before it. The index i is passed on to each trail's own update.
			_trails[i].DeleteIfAlreadyHas(owned);
			owned.Add(_trails[i].GO);
			_trails[i].UpdatePositionData(_material, transform, i);
		}
	}

	public void SetColor(Color color)
	{
		for (int i = 0; i < _trails.Count; i++)
		{
			_trails[i].UpdateStyleColors(_material, transform, i, color, _scale);
		}
	}
}
