/// <summary>
/// Enemy built with a life of 3 whose target is the viking with the least current life, attacked
/// through a rogue snail attack command.
/// </summary>
public class LogicRogueSnailPiece : CLogicEnemy
{
	public LogicRogueSnailPiece(PiecePosition pos, ILogicBoard board) : base(pos, board, 3)
	{
	}

	// It goes for the weakest viking on the board, wherever it stands.
	protected override PiecePosition Target
	{
		get
		{
			IPiece target = null;
			foreach (var piece in Board)
			{
				// Strict less-than keeps the first viking seen on a tie: with vikings at 4, 2 and
				// 2 life, the first one at 2 wins. With no viking at all, Target is null.
				if (piece.IsViking && (target == null || piece.Life.CurrentLife < target.Life.CurrentLife))
				{
					target = piece;
				}
			}
			return target == null ? null : target.Position;
		}
	}

	protected override void Attack(PiecePosition target)
	{
		Board.GameStack.AddCommand(Board.CommandFactory.CreateRogueSnailAttackCommand(this, target, null));
	}
}
