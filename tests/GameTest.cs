using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh engine, a fresh data folder (GAME_DATA_DIR) and the menu's statics as a new
/// process has them, and fails if the scripts log an error or exception. The save-data folder of the scripts
/// (StarVikingsFileInfo.PERSISTENT_PATH) is fixed at its first use in the process, so it is emptied, and the
/// loaded party, the chosen level and the queued rewards dropped and the quests loaded again, before each test.
/// </summary>
public abstract class GameTest : IDisposable
{
	const BindingFlags Statics = BindingFlags.NonPublic | BindingFlags.Static;
	readonly TextWriter _stderr = Console.Error;
	readonly StringWriter _errors = new StringWriter();

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N")));
		Headless.Reset();
		typeof(SplashScreenController).GetField("_show", Statics).SetValue(null, true);
		typeof(MenuStateMachine).GetField("_lastState", Statics).SetValue(null, MenuStateMachine.EMenuScreen.MainMenu);
		((List<int>)typeof(BackgroundManager).GetField("_semaphore", Statics).GetValue(null)).Clear();
		if (Directory.Exists(StarVikingsFileInfo.PERSISTENT_PATH))
		{
			Directory.Delete(StarVikingsFileInfo.PERSISTENT_PATH, true);
		}
		typeof(PartyManager).GetField("_party", Statics).SetValue(null, null);
		typeof(LevelManager).GetField("_provider", Statics).SetValue(null, null);
		typeof(LevelManager).GetField("_chosen", Statics).SetValue(null, null);
		RewardScreen.ResetData();
		QuestSystem.ReloadResources();
		QuestSystem.Revert();
		Console.SetError(_errors);
	}

	public void Dispose()
	{
		Console.SetError(_stderr);
		Assert.Equal("", _errors.ToString());
	}

	protected static string Run(string commands)
	{
		var output = new StringWriter();
		Program.Run(new StringReader(commands), output);
		return output.ToString();
	}

	// The commands run with the developer keys on.
	protected static string Cheat(string commands)
	{
		CheatClass.IsOn = true;
		try
		{
			return Run(commands);
		}
		finally
		{
			CheatClass.IsOn = false;
		}
	}

	// The game started and the world map shown.
	protected static string Map()
	{
		Program.Start();
		return Run("wait 10\nclick PlayButton\nwait 2\nlook\n");
	}

	protected static string ShipScreen()
	{
		Map();
		return Run("click ShipButton\nwait 1\nlook\n");
	}

	protected static WorldNode Node(string name)
	{
		return GameObject.Find(name).GetComponent<WorldNode>();
	}

	// The level chosen and its board played.
	protected static CRun Play(string level)
	{
		Program.Start();
		LevelManager.Choose(null, Resources.Load<LevelInstance>("Levels/" + level));
		LoadingScreenManager.LoadScene("Main");
		Run("wait 2\n");
		return Guaranteed<CBoard>.Instance.CurrentMatch;
	}

	protected static IPiece At(CRun run, int x, int y)
	{
		return run.Board.GetPiece(new PiecePosition(x, y));
	}

	protected static IVikingParty Party { get { return PartyManager.Party; } }

	// What the next start of the game finds: the saved party, loaded again.
	protected static IVikingParty Reloaded()
	{
		typeof(PartyManager).GetField("_party", Statics).SetValue(null, null);
		return PartyManager.Party;
	}
}
