using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Declares a skill caster with its position, primary and secondary valid target positions, skill
/// name, and a Use over any number of positions.
/// </summary>
public interface ICaster
{
	PiecePosition Position { get; }
	List<PiecePosition> ValidPositions { get; }
	List<PiecePosition> SecondValidPositions { get; }
	string SkillName { get; }
	bool Use(params PiecePosition[] positions);
	void RemoveFocus();
}
