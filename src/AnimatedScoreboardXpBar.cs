using System;
using UnityEngine;

// Fills the level bar of a viking after a level; GrowSpeed is how fast it is filling now.
public class AnimatedScoreboardXpBar : MonoBehaviour
{
	[SerializeField] private XpGrowSFX _sfx = new XpGrowSFX();

	public float GrowSpeed { get; private set; }

	public void SetData(IVikingData data, AnimatedXpDeltaBar delta, Action onJump)
	{
		throw new NotImplementedException("scoreboard");
	}

	private void Update()
	{
		_sfx.Update(GrowSpeed, transform.position);
	}
}
