using System.Collections.Generic;

public interface IVikingSkill
{

	/// <summary>
	/// TryUse accepts any number of positions, including none; ESkillUseResult reports the outcome.
	/// </summary>
	ESkillUseResult TryUse(params PiecePosition[] positions);

	IEventRegister OnUse { get; }

	// List of valid positions for either Enhancement or Special
	List<PiecePosition> ValidPositions { get; }

	// List of valid positions if the skill has both Enhanced and Special modes
	List<PiecePosition> SecondValidPositions { get; }

	string Name { get; }

	void RemoveFocus ();
}
