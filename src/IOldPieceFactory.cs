/// <summary>
/// Creates boss, normal and empty pieces for a board position, and keeps a stage number that can be
/// set.
/// </summary>
public interface IOldPieceFactory {
	IPiece CreateBoss (PiecePosition pos, ILogicBoard board);

	IPiece CreatePiece (PiecePosition pos, ILogicBoard board);
	IPiece CreateEmptyPiece(PiecePosition pos, ILogicBoard board);

	int Stage { get; set; }
}
