/// <summary>
/// Creates boss, normal and empty pieces at a position on a given board, and can generate pieces
/// for a whole board.
/// </summary>
public interface INewPieceFactory {

	IPiece CreateBoss (PiecePosition pos, ILogicBoard board);

	IPiece CreatePiece (PiecePosition pos, ILogicBoard board);

	IPiece CreateEmptyPiece(PiecePosition pos, ILogicBoard board);

	void Generate(ILogicBoard board);
}
