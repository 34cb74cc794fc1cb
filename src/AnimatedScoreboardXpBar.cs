using System;
using UnityEngine;

// Fills the level bar of a viking after a level; GrowSpeed is how fast it is filling now. The bar runs over
// level + progression, so each whole level it passes is a level-up: the viking jumps and the delta pops.
public class AnimatedScoreboardXpBar : MonoBehaviour
{
	[SerializeField] private XpGrowSFX _sfx = new XpGrowSFX();
	[SerializeField] private Transform _fill;
	[SerializeField] private tk2dTextMesh _level;
	// Bars a second.
	[SerializeField] private float _speed = 1;

	private IVikingData _data;
	private AnimatedXpDeltaBar _delta;
	private Action _onJump;
	private float _shown;
	private int _startXp;

	public float GrowSpeed { get; private set; }

	public void SetData(IVikingData data, AnimatedXpDeltaBar delta, Action onJump)
	{
		_data = data;
		_delta = delta;
		_onJump = onJump;
		_startXp = data.XP;
		_shown = Position(_startXp);
		Show(data.CalculateLevel());
		data.OnXpChange.Register(Grow);
	}

	private float Position(int xp)
	{
		return _data.LevelEval(xp) + _data.LevelProgressionEval(xp);
	}

	private void Grow(int xp)
	{
		_delta.SetXp(xp - _startXp);
		_delta.StartAnimation();
		GrowSpeed = _speed;
	}

	private void Show(int level)
	{
		_level.SetLocalizedText("VIKING_LEVEL&<" + level);
		_fill.localScale = new Vector3(Mathf.Min(_shown - level, 1f), 1f, 1f);
	}

	private void Update()
	{
		_sfx.Update(GrowSpeed, transform.position);
		if (GrowSpeed == 0f)
		{
			return;
		}
		var level = _data.CalculateLevel();
		var target = Position(_data.XP);
		var shownLevel = Mathf.Min((int)_shown, level);
		_shown = Mathf.Min(_shown + GrowSpeed * Time.deltaTime, target);
		if (Mathf.Min((int)_shown, level) > shownLevel)
		{
			_onJump();
			_delta.TriggerPop();
		}
		Show(Mathf.Min((int)_shown, level));
		if (_shown == target)
		{
			GrowSpeed = 0f;
			_delta.FinishAnimation();
		}
	}

	private void OnDestroy()
	{
		if (_data != null)
		{
			_data.OnXpChange.Unregister(Grow);
		}
	}
}
