using System;
using System.Collections;
using UnityEngine;

public abstract class PieceView : MonoBehaviour
{
	IPiece _logicPiece;

	public IPiece LogicPiece
	{
		get { return _logicPiece; }
		set
		{
			_logicPiece = value;
			InitPieceLogic();
		}
	}

	public abstract bool Compatible(Type t);

	protected virtual void InitPieceLogic()
	{
	}

	protected virtual IEnumerator PieceDemonstration()
	{
		yield break;
	}
}
