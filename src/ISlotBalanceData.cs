/// <summary>
/// One weighted entry that pairs a piece type with its weight.
/// </summary>
public interface ISlotBalanceData
{
	PieceUtils.EType Piece { get; }
	float Weight { get;  }
}
