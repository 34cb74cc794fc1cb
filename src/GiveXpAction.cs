/// <summary>
/// Gives XP once: to the whole pool for ALL_VIKINGS, otherwise to the party, with the reward group
/// so each viking can tell whether it belongs. Not repeated on retry.
/// </summary>
public class GiveXpAction : ILevelAction
{
	private uint _xp;
	private EXpRewardType _type;

	public GiveXpAction(uint xp, EXpRewardType type)
	{
		_xp = xp;
		_type = type;
	}

	public bool isPlaying { get { return false; } }

	public bool RepeatOnRetry { get { return false; } }

	public void Start()
	{
		var party = PartyManager.Party;
		if (_type == EXpRewardType.ALL_VIKINGS)
		{
			foreach (var viking in party.Pool)
			{
				viking.GainXP(_xp, _type, false);
			}
			return;
		}
		for (int i = 0; i < party.PartySize; i++)
		{
			var viking = party.GetVikingData(i);
			if (viking != null)
			{
				viking.GainXP(_xp, _type, false);
			}
		}
	}

	public void Stop()
	{
	}

	public void Destroy()
	{
	}
}
