using System;

public abstract class CLogicEnemy : LogicBaseEnemy
{
	readonly EventSlot _onAttack = new EventSlot();

	protected CLogicEnemy(PiecePosition pos, ILogicBoard board, int life) : base(pos, board, life)
	{
	}

	public IEventRegister OnAttack
	{
		get { return _onAttack; }
	}

	public override bool WillReact(IPiece aggressor)
	{
		throw new NotImplementedException("board play");
	}

	public override void React(IPiece aggressor)
	{
		throw new NotImplementedException("board play");
	}
}
