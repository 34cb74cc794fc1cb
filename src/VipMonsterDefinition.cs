/*
 * Pairs a monster piece type with the view object shown for it.
 */
using System;
using UnityEngine;

[Serializable]
public class VipMonsterDefinition
{
	public PieceUtils.EType MonsterType;
	public GameObject MonsterView;
}
