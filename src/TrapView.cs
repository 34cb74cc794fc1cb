// The view of a trap that shoots along its direction.
public class TrapView : PieceView<LogicArrowTrapPiece>
{
}
