public class LogicArmoredEvilSnailPiece : LogicEvilSnailPiece
{
	readonly EventSlot _tellBegin = new EventSlot();
	readonly EventSlot _tellEnd = new EventSlot();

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
}
