// The view of a board piece whose class has no view of its own (chests, traps, gold, doors, levers...).
public class LogicPieceView : PieceView<LogicPiece>
{
}
