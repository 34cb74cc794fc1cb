/*
 * Independent static helpers with no shared state: symbol strings, string repetition, screen-point
 * picking, parenting and instantiation shortcuts, sorting changes over renderer trees, and
 * brace-wrapped formatting of lists and arrays.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Utils
{		
	/// <summary>
	/// Each symbol property below wraps the single character with the given code in a string.
	/// </summary>
	static char ASCII(int code) { return (char)code; }
	public static string LifeSymbol{ get { return ASCII(127).ToString(); } }
	public static string ManaSymbol{ get { return ASCII(128).ToString(); } }
	public static string AttackSymbol{ get { return ASCII(129).ToString(); } }
	
	/// <summary>
	/// For example "ab".Repeat(3) gives "ababab", and a count of zero or less gives an empty
	/// string.
	/// </summary>
	public static string Repeat(this string str, int count)
	{
        var sb = new StringBuilder();
        for (int i=0; i<count; i++)
		{
            sb.Append(str);
		}
        return sb.ToString();
    }
	
	public static T GetHitPiece<T>(Camera cam, Vector2 screenPos) where T : PieceView
	{
		if(cam != null)
		{
	        RaycastHit hit;
			Ray ray = cam.ScreenPointToRay(screenPos);
			
			Debug.DrawRay(ray.origin, new Vector3(0, 0.2f, 0), Color.yellow, 0.5f);
			Debug.DrawRay(ray.origin, new Vector3(0.1f, 0.1f, 0), Color.yellow, 0.5f);
			Debug.DrawRay(ray.origin, new Vector3(-0.1f, 0.1f, 0), Color.yellow, 0.5f);
				
	        // A sphere of radius 0.1 is cast along the ray; the result is null when there is no
	        // camera, no hit or no T on the hit collider.
	        if (Physics.SphereCast(ray, 0.1f, out hit))
	        {
				if(hit.collider != null)
				{
					return hit.collider.GetComponent<T>();
				}
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Resets the local values so t takes the parent's position, rotation and scale.
	/// </summary>
	public static void FullParent(Transform t, Transform parent)
	{
		t.transform.parent = parent.transform;
		t.transform.localPosition = Vector3.zero;
		t.transform.localRotation = Quaternion.identity;
		t.transform.localScale = Vector3.one;
	}

	public static T InstantiateFromResources<T>( string path, Vector3 position, Quaternion rotation ) where T : UnityEngine.Object
    {
        var ress = Resources.Load( path ) ;
        // The cast is applied to the clone, so T must match the loaded asset's type, such as
        // GameObject for a prefab.
        return ( T )GameObject.Instantiate( ress, position, rotation );
    }
	
	/// <summary>
	/// Searches from the hierarchy root, so any active T in the whole tree, the root included, can
	/// be found.
	/// </summary>
	public static T GetComponentInHierachy<T>(GameObject behavior) where T : MonoBehaviour
	{
		Transform t = behavior.transform;
		
		while(t.parent != null)
		{
			t = t.parent;
		}
		return t.GetComponentInChildren<T>();
	}
	

	public static Sprite LoadUniqueSpriteFromResourses(string path)
	{
		return Resources.Load<Sprite>( path );
	}
	
	static public void ChangeSortLayers(this GameObject go, ESortLayers layer)
	{
		Renderer[] rens = go.GetComponentsInChildren<Renderer>(true);
		foreach(Renderer r in rens)
		{
			r.sortingLayerName = layer.ToString();
		}
		
		RendererSortingSetter[] rendererSortingSetters = go.GetComponentsInChildren<RendererSortingSetter>(true);
		foreach(RendererSortingSetter r in rendererSortingSetters)
		{
			r._sortingLayer = layer.ToString();
		}
	}

	/// <summary>
	/// Shifts orders rather than setting them: 2 and 5 with a factor of 10 become 12 and 15, so the
	/// relative order inside the tree holds.
	/// </summary>
	static public void AddSortingOrder(this GameObject go, int sortFactor)
	{
		Renderer[] rens = go.GetComponentsInChildren<Renderer>(true);
		foreach(Renderer r in rens)
		{
			r.sortingOrder = r.sortingOrder + sortFactor;
		}

		RendererSortingSetter[] rendererSortingSetters = go.GetComponentsInChildren<RendererSortingSetter>(true);
		foreach(RendererSortingSetter r in rendererSortingSetters)
		{
			r._sortingOrder = r._sortingOrder + sortFactor;
		}
	}

    /// <summary>
    /// A list of 1, 2, 3 becomes "{ 1, 2, 3 }", and an empty one becomes "{  }".
    /// </summary>
    static public string Serialize<T>(System.Collections.Generic.List<T> list)
    {
        var sb = new StringBuilder();
        sb.Append("{ ");
        for (int i = 0; i<list.Count; i++)
        {
            if(i != 0)
            {
                sb.Append(", "); 
            }
            sb.Append(list[i].ToString());
        }
        sb.Append(" }");
        return sb.ToString();
    }
    
    static public string Serialize<T>( T[] array )
    {
        var sb = new StringBuilder();
        sb.Append("{ ");
        for (int i = 0; i < array.Length; i++)
        {
            if(i != 0)
            {
                sb.Append(", "); 
            }
            sb.Append(array[i].ToString());
        }
        sb.Append(" }");
        return sb.ToString();
    }
}
