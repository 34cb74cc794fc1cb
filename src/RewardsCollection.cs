/*
 * An ordered list of rewards that can be counted, indexed and enumerated. GiveAll gives each
 * reward in insertion order, and a reward added twice is given twice.
 */
using System.Collections;
using System.Collections.Generic;

public class RewardsCollection : IRewardCollection
{
	private List<IReward> _rewards = new List<IReward>();

	public void Add(IReward reward)
	{
		_rewards.Add(reward);
	}

	public int Count { get { return _rewards.Count; } }

	public IReward this[int i] { get { return _rewards[i]; } }

	public void GiveAll()
	{
		for (int i = 0; i < _rewards.Count; i++)
		{
			_rewards[i].Give();
		}
	}

	public IEnumerator<IReward> GetEnumerator()
	{
		return _rewards.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
