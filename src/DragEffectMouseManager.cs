/*
 * Wraps another drag effect, passing on position updates, clearing and last-position queries, and
 * ties it to the caster it was made for.
 */
using UnityEngine;

public class DragEffectMouseManager : IDragEffectManager
{
    private ICaster _caster;
    private IDragEffectManager _effect;

    public DragEffectMouseManager(ICaster _caster, IDragEffectManager _effect)
    {
        this._caster = _caster;
        this._effect = _effect;
    }

    public bool IsValid
    {
        get { return !(_caster == null); }
    }

    public void UpdatePosition(PiecePosition position)
    {
        _effect.UpdatePosition(position);
    }

    public void Clear()
    {
        _effect.Clear();
    }

    public PiecePosition GetLastPosition()
    {
        return _effect.GetLastPosition();
    }

    public void UpdateValidation(ICaster current)
    {
        // A different caster clears the effect and nulls the stored one, making IsValid false.
        // After that, every call with a non-null caster clears again.
        if (current != _caster)
        {
            Clear();
            _caster = null;
        }
    }
}
