// A script's board event on a piece of a type set on, or destroyed from, the board, anywhere or at one cell.
public class BoardPieceEvent : BaseBoardEvent {
	private bool _destroy;

	public BoardPieceEvent(bool destroy, string tag, PiecePosition pos) : base(tag, pos) {
		_destroy = destroy;
	}

	public BoardPieceEvent(bool destroy, string tag) : base(tag) {
		_destroy = destroy;
	}

	protected override IBroadEventRegister<string, PiecePosition> Event {
		get { return _destroy ? CLogicBoard.EventBroadcaster.DestroyEvent : CLogicBoard.EventBroadcaster.SetEvent; }
	}
}
