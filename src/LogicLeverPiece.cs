public class LogicLeverPiece : LogicPiece
{
	public LogicLeverPiece(int id, PiecePosition pos, ILogicBoard board) : base(pos, board)
	{
		Id = id;
		IgnoreDamage.Request(this);
	}

	public int Id { get; private set; }

	// A hit pulls the lever: the doors of its id open and the lever leaves the board.
	public override IHitResult Hit(IPiece source, IHitInfo hit)
	{
		Board.GameStack.AddCommand(Board.CommandFactory.CreateLeverCommand(this, new ActionEventCapsule(() => Board.DestroyPiece(this))));
		return base.Hit(source, hit);
	}
}
