using UnityEngine;


/// <summary>
/// Declares chest balance lookup by chest type or by id, plus a treasure snail balance.
/// </summary>
public interface IChestBalanceCollection {
	IChestBalance GetBalance (PieceUtils.EType chest);
	IChestBalance GetBalance (int id);
	IChestBalance TreasureSnailBalance {get;}
}
