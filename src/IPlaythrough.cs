/*
 * Tracks stage progress: opening and ending cutscenes, a piece factory, a nested list of level
 * events, a settable current stage with a count, XP for clears, and events before and when the
 * stage changes.
 */
using System.Collections.Generic;

public interface IPlaythrough
{
	CutSceneSlide[] OpeningCutScenes { get; }
	CutSceneSlide[] EndingCutScenes { get; }
	IOldPieceFactory PieceFactory { get; }

	List<List<LevelEvent>> LevelEvents { get; }

	int Stage { get; set; }
	int StageCount { get; }
	bool IsOnDeathLevel { get; }

	int StageClearXP { get; }
	int AllClearXP { get; }

	IEventRegister<int> BeforeStageChanged { get; }
	IEventRegister<int> OnStageChanged { get; }

	void Reset ();
}
