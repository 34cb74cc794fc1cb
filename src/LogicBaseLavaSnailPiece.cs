public abstract class LogicBaseLavaSnailPiece : CLogicEnemy
{
	readonly EventSlot<PiecePosition> _onTargetHit = new EventSlot<PiecePosition>();

	protected LogicBaseLavaSnailPiece(PiecePosition pos, ILogicBoard board, int life) : base(pos, board, life)
	{
	}

	public IEventRegister<PiecePosition> OnTargetHit
	{
		get { return _onTargetHit; }
	}
}
