/*
 * Plays a set of effects and sounds in three ways. Trigger registers them all on a new slot and
 * returns its Trigger for a later call. TriggerPos stacks the effects at a board cell.
 * PlayFxTrigger plays everything at once at a point.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class FxInstance
{
	[SerializeField]
	List<StackFX> _fxs = new List<StackFX>();

	[SerializeField]
	List<StackRandomClipFX> _sounds = new List<StackRandomClipFX>();

	protected Action Trigger(Transform t)
	{
		var slot = new EventSlot();
		foreach (var fx in _fxs)
		{
			fx.RegisterOnTrigger(slot, t);
		}
		foreach (var sound in _sounds)
		{
			sound.RegisterOnTrigger(slot, t, null);
		}
		return slot.Trigger;
	}

	protected void TriggerPos(PiecePosition pos)
	{
		foreach (var fx in _fxs)
		{
			fx.StackEvent(pos);
		}
		foreach (var sound in _sounds)
		{
			sound.Play(Guaranteed<CBoard>.Instance.GetCellPosition(pos));
		}
	}

	protected void PlayFxTrigger(Transform t, Vector3? pos)
	{
		// An explicit position wins, then the transform's position, then the world origin.
		var at = pos ?? (t != null ? t.position : Vector3.zero);
		foreach (var fx in _fxs)
		{
			fx.PlayFx(at);
		}
		foreach (var sound in _sounds)
		{
			sound.Play(at);
		}
	}
}
