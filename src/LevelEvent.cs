using System.Collections.Generic;

/// <summary>
/// One scripting block of a level script: the raw action, condition and board-event lines. Once
/// active, each time one of its board events fires its actions start. A board event line is "begin",
/// "end", "cast [TYPE]", "set TYPE [X Y]" or "destroy TYPE [X Y]"; an action line is "message CODE",
/// "message CODE TAG" (anchored to a piece) or "message CODE X Y" (at a cell).
/// </summary>
public class LevelEvent : ILevelEvent {
	private List<IBoardEvent> _boardEvents;
	private List<ILevelAction> _actions;

	public LevelEvent(List<string> actions, List<string> conditions, List<string> boardEvents) {
		Actions = actions;
		BoardEvents = boardEvents;
	}

	public List<string> Actions { get; private set; }
	public List<string> BoardEvents { get; private set; }

	private void Build() {
		_boardEvents = new List<IBoardEvent>();
		foreach (var line in BoardEvents) {
			var words = Words(line);
			var tag = words.Length > 1 ? words[1] : null;
			switch (words[0]) {
			case "begin":
				_boardEvents.Add(new LevelBeginEvent());
				break;
			case "end":
				_boardEvents.Add(new LevelEndEvent());
				break;
			case "cast":
				_boardEvents.Add(tag != null ? new BoardCastEvent(tag) : new BoardCastEvent());
				break;
			case "set":
			case "destroy":
				var destroy = words[0] == "destroy";
				_boardEvents.Add(words.Length > 3 ? new BoardPieceEvent(destroy, tag, new PiecePosition(int.Parse(words[2]), int.Parse(words[3]))) : new BoardPieceEvent(destroy, tag));
				break;
			default:
				UnityEngine.Debug.LogError("Unreconizable board event: " + line);
				break;
			}
		}
		_actions = new List<ILevelAction>();
		foreach (var line in Actions) {
			var words = Words(line);
			if (words[0] != "message") {
				UnityEngine.Debug.LogError("Unreconizable action: " + line);
				continue;
			}
			ITransformPositionProvider position = null;
			if (words.Length == 3) {
				position = new PieceAnchoredPosition(words[2]);
			} else if (words.Length > 3) {
				position = new ReferencePiecePosition(new PiecePosition(int.Parse(words[2]), int.Parse(words[3])));
			}
			_actions.Add(new MessageAction(words[1], position));
		}
	}

	private static string[] Words(string line) {
		return line.Split(new[] { " " }, System.StringSplitOptions.RemoveEmptyEntries);
	}

	public void Trigger(IBoardEvent ev) {
		foreach (var action in _actions) {
			action.Start();
		}
	}

	public bool Activate(ILevelPart part) {
		if (_boardEvents == null) {
			Build();
		}
		foreach (var ev in _boardEvents) {
			ev.Register(this, part);
		}
		return true;
	}

	public bool Deactivate() {
		if (_boardEvents == null) {
			return false;
		}
		foreach (var ev in _boardEvents) {
			ev.Unregister(this);
		}
		foreach (var action in _actions) {
			action.Destroy();
		}
		return true;
	}
}
