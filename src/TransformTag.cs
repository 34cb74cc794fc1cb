/*
 * Keeps a static registry of every tagged component that has awoken and looks up a transform by
 * its tag.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Class which allow get transforms of game objects, using tag.
/// </summary>
public class TransformTag : MonoBehaviour 
{
	public enum ETransformTag
	{
		NONE,
		GOLD_COLLECTION,
		BACKPACK,
		FUEL_COLLECTION,
	}

	[SerializeField]
	public ETransformTag m_tag = ETransformTag.NONE;

	private static List<TransformTag> m_tags = new List<TransformTag>();

	private void Awake()
	{
		m_tags.Add( this );
	}

	public static Transform GetTransformTagged(ETransformTag tag)
	{
		// Destroyed entries compare equal to null and are pruned first, iterating backwards so
		// RemoveAt does not skip items; the first live match in registration order wins.
		for(int i = m_tags.Count - 1; i >= 0; i--)
			if(m_tags[i] == null)
				m_tags.RemoveAt(i);
		
		for(int i = 0; i < m_tags.Count; i++)
		{
			if(m_tags[i].m_tag == tag)
				return m_tags[i].transform;
		}
		
		Debug.LogError( "Could not find transform with a tag " + tag );
		return null;
	}
}
