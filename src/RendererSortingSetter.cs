/*
 * Applies the serialized sorting layer and order to this object's Renderer once, at Start.
 */
using UnityEngine;

public class RendererSortingSetter : MonoBehaviour
{
	public string _sortingLayer;
	public int _sortingOrder;

	void Start()
	{
		var r = GetComponent<Renderer>();
		r.sortingLayerName = _sortingLayer;
		r.sortingOrder = _sortingOrder;
	}
}
