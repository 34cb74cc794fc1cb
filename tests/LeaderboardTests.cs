/*
 * Checks the leaderboard dialog and the platform sign-in. The social services are fed through JSON
 * files written into the persistent data folder before each action, and each test restarts the
 * achievements manager's instance as a new process would. Results are read from the dialog's
 * visible rows, from button states, from the sign-in state, and from what is written back into
 * social.json or logged to the console.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GALLAVEL.Model;
using UnityEngine;
using Xunit;

public class LeaderboardTests : GameTest
{
	/// <summary>
	/// The accepted permissions include email; Granted leaves email out.
	/// </summary>
	const string Me = "\"user\": {\"id\": \"1\", \"name\": \"Erik\"}, \"accept\": [\"public_profile\", \"email\", \"user_friends\", \"publish_actions\"]";
	const string Granted = ", \"granted\": [\"public_profile\", \"user_friends\", \"publish_actions\"]";

	public LeaderboardTests()
	{
		NewProcess();
	}

	// The platform sign-in as a new start of the game has it.
	static void NewProcess()
	{
		typeof(MobileAchievementsManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static)
			.SetValue(null, Activator.CreateInstance(typeof(MobileAchievementsManager), true));
	}

	static string Path(string file)
	{
		return System.IO.Path.Combine(Application.persistentDataPath, file);
	}

	static void Facebook(string granted, params string[] scores)
	{
		// Writes the user and the accepted permissions, then the given grant part (empty for none)
		// and the friends' scores.
		File.WriteAllText(Path("facebook.json"), "{" + Me + granted + ", \"scores\": [" + string.Join(", ", scores) + "]}");
	}

	static void Platform(bool accept)
	{
		File.WriteAllText(Path("social.json"), "{\"user\": \"Erik\", \"accept\": " + (accept ? "true" : "false") + ", \"scores\": {\"LEADERBOARD_ID_LEADERBOARD\": 700}}");
	}

	static string Score(int id, string name, int score)
	{
		return "{\"user\": {\"id\": \"" + id + "\", \"name\": \"" + name + "\"}, \"score\": " + score + "}";
	}

	static void Open()
	{
		DialogService.Message(Resources.Load<GameObject>("Dialog/Leaderboard"));
	}

	// The shown lines: position, name, rank and score, and * on the player's own.
	static string[] Rows()
	{
		var lines = GameObject.Find("Lines").transform;
		// Only active lines count, so a partly filled page gives fewer than ten rows.
		return Enumerable.Range(0, lines.childCount).Select(lines.GetChild).Where(l => l.gameObject.activeSelf)
			.Select(l => string.Join(" ", l.GetComponentsInChildren<tk2dTextMesh>().Select(t => t.text)) + (l.GetComponentInChildren<SpriteRenderer>().enabled ? " *" : ""))
			.ToArray();
	}

	static bool Enabled(string button)
	{
		return GameObject.Find(button).GetComponent<ButtonView>().enabled;
	}

	static string Logged(Action action)
	{
		var output = new StringWriter();
		var stdout = Console.Out;
		Console.SetOut(output);
		action();
		Console.SetOut(stdout);
		return output.ToString();
	}

	[Fact]
	public void LeaderboardLogsInListsFriendsAmongSampleScoresAndGetsThePostedScore()
	{
		// With no grant, the dialog first shows loading and then a connect button.
		Facebook("", Score(2, "Olaf", 30000), Score(3, "Sigrid", 1000));
		Open();
		Assert.Contains("Text: Loading.^c0000..", Run("wait 0.6\nlook\n"));
		Assert.Contains("ConnectToFacebook", Run("wait 0.5\nlook\n"));
		Assert.True(Enabled("ConnectToFacebook"));

		Run("click ConnectToFacebook\nwait 1.1\n");
		Assert.True(Enabled("ConnectToLeaderboard"));
		Run("click ConnectToLeaderboard\nwait 2.1\n");
		// The two friends are mixed with three sample entries, ordered by score.
		Assert.Equal(new[] { "1 Ragnar 11 50,000", "2 Olaf 8 30,000", "3 Astrid 7 20,000", "4 Bjorn 4 5,000", "5 Sigrid 2 1,000" }, Rows());

		LeaderboardManager.UpdateScore(25000, 1, 0, 0, 0, 0, 0);
		Run("wait 1.1\nclick Close\nwait 0.5\n");
		Open();
		Run("wait 2\n");
		// The posted 25,000 places the player third, marked with *.
		Assert.Equal("3 Erik 8 25,000 *", Rows()[2]);
		Assert.Contains("Title: Leaderboard", Run("click Help\nlook\n"));
	}

	[Fact]
	public void SampleScoresBelowEveryFriendCloseTheListWhichPagesTenRows()
	{
		// Erik and the eight friends F2 to F9 (40,000 down to 5,000 in steps of 5,000) plus three
		// sample rows make 12 rows: ten on the first page and two on the second.
		Facebook(Granted, new[] { Score(1, "Erik", 60000) }.Concat(Enumerable.Range(2, 8).Select(i => Score(i, "F" + i, 50000 - i * 5000))).ToArray());
		Open();
		Run("wait 2.5\n");
		Assert.Equal(10, Rows().Length);
		Assert.Equal(new[] { "1 Erik 11 60,000 *", "2 Ragnar 11 50,000", "3 F2 9 40,000" }, Rows().Take(3));
		Assert.True(Enabled("Right"));
		Assert.False(Enabled("Left"));

		Run("click Right\nclick Right\n");
		// F9 and Bjorn both have 5,000; F9 is listed first.
		Assert.Equal(new[] { "11 F9 4 5,000", "12 Bjorn 4 5,000" }, Rows());
		Assert.False(Enabled("Right"));
		Run("click Left\n");
		Assert.Equal("8 Astrid 7 20,000", Rows()[7]);
	}

	[Fact]
	public void PlatformSignsInAtStartAndValhallaShowsItsLeaderboard()
	{
		Platform(true);
		Program.Start();
		Run("wait 10\n");
		Assert.True(Social.localUser.authenticated);
		Assert.Equal(1, PlayerPrefs.GetInt("SocialRegistered"));

		var valhalla = new GameObject("Valhalla").AddComponent<ValhallaDialog>();
		Assert.Contains("Leaderboard LEADERBOARD_ID_LEADERBOARD: Erik 700", Logged(valhalla.OpenSocialAPILeaderboard));
	}

	[Fact]
	public void RefusedSignInIsSavedAndOnlyAnAskedSignInTriesAgain()
	{
		Platform(false);
		// The refusal is saved, so the new process's sign-in with true stays signed out even
		// though the platform now accepts; with false it signs in.
		MobileAchievementsManager.Instance.Authenticate(true);
		Platform(true);
		Headless.Reset();
		NewProcess();
		MobileAchievementsManager.Instance.Authenticate(true);
		Assert.False(Social.localUser.authenticated);
		MobileAchievementsManager.Instance.Authenticate(false);
		Assert.True(Social.localUser.authenticated);

		var answers = new List<Action<bool>>();
		var log = new List<string>();
		var handler = new NewSocialHandler(new PlayerPrefsBooleanWrapper("SocialRejected"), new PlayerPrefsBooleanWrapper("SocialRegistered"), answers.Add);
		handler.OnAuthenticationCall.Register(() => log.Add("call " + handler.ResponsesWaiting));
		handler.OnAuthenticationResponse.Register(ok => log.Add("answer " + ok));
		handler.OnSignOut.Register(() => log.Add("out"));
		handler.Start();
		// The first queued answer comes back true, so the handler signs in; rejecting it signs
		// out.
		answers[0](true);
		Assert.Equal(ESocialAction.SOCIAL_SIGN_IN, handler.State);
		handler.Reject();
		Assert.Equal(ESocialAction.SOCIAL_SIGN_OUT, handler.State);
		Assert.Equal(new[] { "call 1", "answer True", "out" }, log);
		// A new handler sharing the saved rejection asks for nothing on Start, so only the first
		// request is queued.
		new NewSocialHandler(new PlayerPrefsBooleanWrapper("SocialRejected"), new PlayerPrefsBooleanWrapper("SocialRegistered"), answers.Add).Start();
		Assert.Single(answers);
	}

	[Fact]
	public void AchievementAndScoreReachThePlatformOnceAFriendIsOnTheLeaderboard()
	{
		Platform(true);
		Facebook(Granted, Score(1, "Erik", 2000), Score(2, "Olaf", 30000));
		Program.Start();
		Run("wait 10\n");
		Open();
		Run("wait 3\n");
		LeaderboardManager.UpdateScore(3000, 1, 0, 0, 0, 0, 0);
		var kept = File.ReadAllText(Path("social.json"));
		// Once friend scores are loaded, posting a score writes both the achievement at 100 and
		// the new score 3000 into social.json.
		Assert.Contains("\"ACHIEVEMENT_ID_CHALLENGE_ACCEPTED\":100", kept);
		Assert.Contains("\"LEADERBOARD_ID_LEADERBOARD\":3000", kept);
	}
}
