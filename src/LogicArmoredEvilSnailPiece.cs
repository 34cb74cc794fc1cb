public class LogicArmoredEvilSnailPiece : LogicEvilSnailPiece
{
	readonly EventSlot _tellBegin = new EventSlot();
	readonly EventSlot _tellEnd = new EventSlot();
	bool _telling;

	public LogicArmoredEvilSnailPiece(PiecePosition pos, ILogicBoard board) : base(pos, board, 5)
	{
	}

	public IEventRegister TellBegin
	{
		get { return _tellBegin; }
	}

	public IEventRegister TellEnd
	{
		get { return _tellEnd; }
	}

	// It tells on one turn and hits on the next, whether a viking is still there or not.
	public override bool WillReact(IPiece aggressor)
	{
		return _telling ? CanAttack.Free : base.WillReact(aggressor);
	}

	public override void React(IPiece aggressor)
	{
		_telling = !_telling;
		if (_telling)
		{
			_tellBegin.Trigger();
			return;
		}
		_tellEnd.Trigger();
		base.React(aggressor);
	}
}
