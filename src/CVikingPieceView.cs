/*
 * Hooks the hurt sound to the logic piece's hit event, passing the piece's data.
 */
using UnityEngine;

public class CVikingPieceView : PieceView<LogicVikingPiece>
{
	[SerializeField]
	GenderStackSFX _hurt;

	protected override void InitPieceLogic()
	{
		_hurt.RegisterOnTrigger(SpecificLogicPiece.OnHitTaken, transform, null, SpecificLogicPiece.Data);
	}
}
