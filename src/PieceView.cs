#region Using Directives
using System;
using UnityEngine;
#endregion

/// <summary>
/// Piece view whose logic piece is of a specific IPiece type.
/// </summary>
public abstract class PieceView<T> : PieceView where T : IPiece
{
    /// <summary>
    /// A direct cast, so it throws if LogicPiece is not a T.
    /// </summary>
    public T SpecificLogicPiece { get { return (T)LogicPiece; } }

    /// <summary>
    /// Exact type match only: subtypes or interfaces of T are not compatible.
    /// </summary>
    public override bool Compatible(Type t) { return t == typeof(T); }
}
