/*
 * Enumerable, indexed rewards with a count and a call that gives them all.
 */
using System.Collections.Generic;

public interface IRewardCollection : IEnumerable<IReward>
{
	int Count { get; }

	IReward this[int i]{ get; }

	void GiveAll ();
}
