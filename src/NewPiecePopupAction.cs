using UnityEngine;

/// <summary>
/// Shows the description popup of a piece type.
/// </summary>
public class NewPiecePopupAction : NewPopupAction
{
	public NewPiecePopupAction(PieceUtils.EType piece, ITransformPositionProvider position)
		: base(piece + "_DESCRIPTION", Resources.Load<GameObject>("Tutorial/PiecePopup"), position)
	{
	}
}
