/// <summary>
/// View for enemy pieces, typed to CLogicEnemy, adding nothing to PieceView.
/// </summary>
public class MonsterView : PieceView<CLogicEnemy>
{
}
