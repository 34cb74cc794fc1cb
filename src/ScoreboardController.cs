using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The level end scoreboard; when it shows it starts s_nextTheme, if any, shows the party's vikings and, once
// their bars are up, gives each the level's XP, with the all-clear bonus when the board was left cleared.
public class ScoreboardController : MonoBehaviour
{
	public static EMusicTheme s_nextTheme = EMusicTheme.None;

	[SerializeField]
	private VikingScoreboardShower[] _vikings;
	[SerializeField]
	private AllClearFxController _allClear;
	[SerializeField]
	private uint _xp;
	[SerializeField]
	private uint _allClearXp;
	[SerializeField]
	private float _xpDelay;

	private void OnEnable()
	{
		if (s_nextTheme != EMusicTheme.None)
		{
			GameScenarioManager.StartMusic(s_nextTheme);
			s_nextTheme = EMusicTheme.None;
		}
		var party = PartyManager.Party;
		var vikings = new List<IVikingData>();
		for (var i = 0; i < party.PartySize; i++)
		{
			vikings.Add(party.GetVikingData(i));
		}
		for (var i = 0; i < _vikings.Length && i < vikings.Count; i++)
		{
			_vikings[i].SetViking(this, vikings[i]);
		}
		CBoard.s_scoreboardVikings = vikings;
		var cleared = Guaranteed<CBoard>.Instance.CurrentMatch.Board.Stats.MonstersCount == 0;
		_allClear.gameObject.SetActive(cleared);
		_allClear.SetXP(_allClearXp);
		StartCoroutine(GiveXp(vikings, cleared ? _xp + _allClearXp : _xp));
	}

	private IEnumerator GiveXp(List<IVikingData> vikings, uint xp)
	{
		yield return new WaitForSeconds(_xpDelay);
		foreach (var viking in vikings)
		{
			if (viking != null)
			{
				viking.GainXP(xp, EXpRewardType.PARTY_ON_SHIP, true);
			}
		}
		PartyManager.RequestSave();
	}

	private void Continue()
	{
		var ending = Guaranteed<CBoard>.Instance.CurrentMatch.Level.EndingCutscene;
		if (ending != null)
		{
			ending.Present("Menu");
		}
		else
		{
			LoadingScreenManager.LoadScene("Menu");
		}
	}
}
