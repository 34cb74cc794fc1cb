/*
 * Typed effect base: each subclass implements Start for one piece type.
 */
using System;
using UnityEngine;

[System.Serializable]
public abstract class FxInstance<T> : FxInstance
    where T : IPiece
{
    [SerializeField]
    string _eventName;

    public abstract void Start(T piece, Transform t);
}
