/*
 * Declares access to a hero status together with a validity flag.
 */
using UnityEngine;

public interface IHeroStatusHolder
{
	IHeroStatus Status { get; }
	bool isValid { get; }
}
