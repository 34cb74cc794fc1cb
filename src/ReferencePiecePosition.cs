/*
 * Turns a fixed board cell into a world position through the current scenario's guide. It
 * recomputes the position on each read and gives null while no guide exists.
 */
using UnityEngine;

public class ReferencePiecePosition: ITransformPositionProvider {
	PiecePosition m_referencePosition;

	public ReferencePiecePosition(PiecePosition pos){
		m_referencePosition = pos;
	}

	Vector3? CalculatePosition(PiecePosition pos) {
		var guide = GameScenarioManager.Current.Guide;
		return guide != null ? (Vector3?)guide.RealCellPosition (pos.X, pos.Y) : null;
	}

	public Vector3? Position{
		get {
			return CalculatePosition(m_referencePosition);
		}
	}

	public override string ToString (){
		return string.Format ("[RefPos:{0}]", m_referencePosition);
	}
}
