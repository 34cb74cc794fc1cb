using System.Collections.Generic;

/// <summary>
/// One scripting block of a level script: the raw action, condition and board-event lines.
/// </summary>
public class LevelEvent {
	public LevelEvent(List<string> actions, List<string> conditions, List<string> boardEvents) {
		Actions = actions;
		Conditions = conditions;
		BoardEvents = boardEvents;
	}

	public List<string> Actions { get; private set; }
	public List<string> Conditions { get; private set; }
	public List<string> BoardEvents { get; private set; }
}
