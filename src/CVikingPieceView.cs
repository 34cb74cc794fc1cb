public class CVikingPieceView : PieceView<LogicVikingPiece>
{
}
