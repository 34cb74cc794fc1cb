/*
 * Checks the Level2 entry cutscene, the Level6 win and fail cutscenes, and each custom K10 Fungus
 * command on its own. Present boots the program and shows Level2's entry; From<T> starts its block
 * at a chosen command. Actor and Story read animators and the spoken line by object name. Time
 * advances through Run waits, and tests sometimes change command fields or actors before the block
 * reaches them.
 */
using System;
using System.Linq;
using Fungus;
using UnityEngine;
using Xunit;

public class CutsceneTests : GameTest
{
	// Level2's start cutscene, presented as MenuStateMachine.GoToGame does; From<T> runs its block from
	// the first command of type T instead of from the top.
	static Flowchart Present()
	{
		Program.Start();
		Resources.Load<LevelInstance>("Levels/Level2").EntryCutscene.Present("Main");
		return GameObject.Find("Level2Entry(Clone)").GetComponentInChildren<Flowchart>();
	}

	static Flowchart From<T>() where T : Command
	{
		var flowchart = Present();
		// Array.FindIndex gives the position of the first command of type T among the components
		// on the flowchart's object.
		flowchart.ExecuteBlock(flowchart.selectedBlock, Array.FindIndex(flowchart.gameObject.GetComponents<Command>(), c => c is T));
		return flowchart;
	}

	static Animator Actor(string name)
	{
		return GameObject.Find(name).GetComponent<Animator>();
	}

	static string Story()
	{
		var story = GameObject.Find("Story");
		// Returns null while no Story object exists, so tests can check that nothing has been said
		// yet.
		return story == null ? null : story.GetComponent<UnityEngine.UI.Text>().text;
	}

	[Fact]
	public void ChoosingLevel2PlaysItsCutsceneLineByLineThenLoadsMain()
	{
		Map();
		// Level1 is marked cleared in the party's progression before Level2 is picked on the map.
		Party.Progression.Clear(Node("Level1"));
		var look = Run("wait 0.1\nclick Level2\nclick PlayButton\nwait 1.7\nlook\n");
		Assert.Contains("Level2Entry(Clone)\n", look);
		Assert.Contains("SayDialog(Clone)\n  Speaker: Ulf\n  Story: The snails took the *moon*, vikings!\n", look);
		Assert.Contains("\nWind\n", look);
		Assert.Equal("Cutscene", IntroloopPlayer.Instance.GetComponent<AudioSource>().clip.name);
		Assert.True(FungusUtils.IsPlaying(GameObject.Find("Flowchart").GetComponent<Flowchart>()));

		// The first line is still there five seconds later; only a click moves the dialog on.
		Assert.Contains("Story: The snails took", Run("wait 5\nlook\n"));
		// The click moves to the second line, which also stops the Wind loop and the music.
		look = Run("click SayDialog(Clone)\nwait 1\nlook\n");
		Assert.Contains("  Story: Horns up. We land at dawn.\n", look);
		Assert.DoesNotContain("\nWind\n", look);
		Assert.False(IntroloopPlayer.Instance.GetComponent<AudioSource>().isPlaying);

		// After the second line comes the loading screen, which removes the cutscene; two more
		// seconds leave Level2 running on the board.
		Run("wait 2.5\n");
		Assert.NotNull(GameObject.Find("LoadingScreen"));
		Assert.Null(GameObject.Find("Level2Entry(Clone)"));
		Run("wait 2\n");
		Assert.True(Guaranteed<CBoard>.Instance.IsInGame);
		Assert.Equal("Level2", LevelManager.RequestChosen().Level.Name);
	}

	// Level6 played and ended through the developer key: Return hits every monster, Backspace every viking.
	static void End(string key)
	{
		Play("Level6");
		Cheat("key " + key + "\nwait 1\n");
	}

	[Fact]
	public void AWonLevelShowsItsWinCutsceneAfterTheScoreboardAndItsShipUpgradeShowsValhallaOnTheMap()
	{
		// Return wins; the win cutscene is not shown right away but only after the scoreboard's
		// Continue, while the Board is still there.
		End("Return");
		Assert.Null(GameObject.Find("Level6Win(Clone)"));
		Assert.Contains("SayDialog(Clone)\n  Speaker: Ulf\n  Story: The beast is down. Valhalla waits!\n", Run("wait 4\nclick Continue\nwait 0.1\nlook\n"));
		Assert.NotNull(GameObject.Find("Board"));
		Run("click SayDialog(Clone)\nwait 4\n");
		Assert.NotNull(GameObject.Find("Menu"));
		// The map then shows Valhalla and the Level6-Valhalla link.
		var map = Run("click PlayButton\nwait 2\nlook\n");
		Assert.Contains("    Valhalla\n", map);
		Assert.Contains("    Level6-Valhalla\n", map);
	}

	[Fact]
	public void ALostLevelShowsItsFailCutsceneThenTheMenu()
	{
		// Backspace loses; the fail line shows within 3 seconds and the menu within 5 more.
		End("Backspace");
		Assert.Contains("  Story: Fall back! We will return.\n", Run("wait 3\nlook\n"));
		Run("wait 5\n");
		Assert.NotNull(GameObject.Find("Menu"));
	}

	[Fact]
	public void K10PlayMusicPlaysTheTrack()
	{
		Present();
		Run("wait 0.1\n");
		Assert.Equal("Cutscene", IntroloopPlayer.Instance.GetComponent<AudioSource>().clip.name);
	}

	[Fact]
	public void SnapshotTransitionHoldsTheBlockForItsSeconds()
	{
		Present();
		Run("wait 0.4\n");
		// The snapshot transition holds the block, so Wind appears only between 0.4 and 0.6
		// seconds in.
		Assert.Null(GameObject.Find("Wind"));
		Run("wait 0.2\n");
		Assert.NotNull(GameObject.Find("Wind"));
	}

	[Fact]
	public void K10PlayAudioLoopLoopsItsClipAtTheAnchor()
	{
		Present();
		Run("wait 0.6\n");
		// The Longship is moved after the loop starts; its position shows the loop follows the
		// anchor.
		Actor("Longship").transform.position = new Vector3(4, 2, 0);
		Run("wait 0.1\n");
		var loop = GameObject.Find("Wind").GetComponent<AudioSource>();
		Assert.Equal("Wind", loop.clip.name);
		Assert.True(loop.loop);
		Assert.Equal(new Vector3(4, 2, 0), loop.transform.position);
	}

	[Fact]
	public void K10TriggerAllChildAnimatorTriggersEachChild()
	{
		Present();
		Run("wait 0.6\n");
		Assert.True(Actor("Chief").GetCurrentAnimatorStateInfo(0).IsName("Arrive"));
		Assert.True(Actor("Longship").GetCurrentAnimatorStateInfo(0).IsName("Arrive"));
	}

	[Fact]
	public void K10WaitChildAnimatorsHoldsUntilEveryChildIsInTheState()
	{
		// Starting at the wait, no line is said while only Chief is in the Arrive state.
		From<K10WaitChildAnimators>();
		Actor("Chief").SetTrigger("Arrive");
		Run("wait 0.5\n");
		Assert.Null(Story());
		Actor("Longship").SetTrigger("Arrive");
		Run("wait 0.1\n");
		Assert.Equal("The snails took the *moon*, vikings!", Story());
	}

	[Fact]
	public void OnlyActiveChildrenLeaveAnInactiveActorOutOfTheWaitAndTheBool()
	{
		var flowchart = Present();
		var wait = flowchart.GetComponent<K10WaitChildAnimators>();
		var set = flowchart.GetComponent<K10SetBoolChildAnimator>();
		// With the only-active flags on and the Longship inactive, the wait goes on with Chief
		// alone and the bool is set only on Chief.
		wait._onlyActiveChild = set._onlyActiveChild = set._allChilds = true;
		var longship = Actor("Longship");
		longship.gameObject.SetActive(false);
		Run("wait 0.6\n");
		Assert.Equal("The snails took the *moon*, vikings!", Story());
		Assert.True(Actor("Chief").GetBool("Talking"));
		Assert.False(longship.GetBool("Talking"));
	}

	[Fact]
	public void TheFirstChildCommandsGoOnWhenNoAnimatorIsUnderTheParent()
	{
		var flowchart = Present();
		var wait = flowchart.GetComponent<K10WaitChildAnimators>();
		// With _allChilds off and both commands pointed at Sounds, which has no animator below it,
		// the block still reaches the first line.
		wait._allChilds = false;
		wait._gameObject = flowchart.GetComponent<K10SetBoolChildAnimator>()._gameObject = GameObject.Find("Sounds");
		Run("wait 0.6\n");
		Assert.Equal("The snails took the *moon*, vikings!", Story());
	}

	[Fact]
	public void K10SetBoolChildAnimatorSetsTheFirstChild()
	{
		Present();
		Run("wait 0.6\n");
		Assert.True(Actor("Chief").GetBool("Talking"));
		// Only the first child, Chief, gets the Talking bool.
		Assert.False(Actor("Longship").GetBool("Talking"));
	}

	[Fact]
	public void K10SaySpeaksTheLocalizedLineWithItsVoiceOverUntilClicked()
	{
		Present();
		Run("wait 0.6\n");
		var dialog = GameObject.Find("SayDialog(Clone)");
		Assert.Equal("Ulf", GameObject.Find("Speaker").GetComponent<UnityEngine.UI.Text>().text);
		// The voice-over clip has the same name as the line's localization key, and the next line
		// switches it.
		Assert.Equal("CUTSCENE_LEVEL2_1", dialog.GetComponent<AudioSource>().clip.name);
		// Ten seconds of waiting still leave the first line on screen.
		Run("wait 10\n");
		Assert.Equal("The snails took the *moon*, vikings!", Story());
		Run("click SayDialog(Clone)\n");
		Assert.Equal("Horns up. We land at dawn.", Story());
		Assert.Equal("CUTSCENE_LEVEL2_2", dialog.GetComponent<AudioSource>().clip.name);
	}

	[Fact]
	public void K10PlaySoundPlaysItsClipAtTheCommand()
	{
		var flowchart = Present();
		Run("wait 0.6\nclick SayDialog(Clone)\n");
		// Exactly one AudioSource under the flowchart plays the Horn after the click.
		Assert.Equal("Horn", flowchart.GetComponentsInChildren<AudioSource>().Single().clip.name);
	}

	[Fact]
	public void K10WaitAnimationHoldsUntilTheAnimatorIsInTheState()
	{
		From<K10WaitAnimation>();
		Run("wait 0.5\n");
		Assert.Null(Story());
		Actor("Longship").SetTrigger("Leave");
		Run("wait 0.1\n");
		Assert.Equal("Horns up. We land at dawn.", Story());
	}

	[Fact]
	public void K10StopAudioLoopFadesTheLoopOut()
	{
		Present();
		Run("wait 0.6\nclick SayDialog(Clone)\nwait 0.2\n");
		var volume = GameObject.Find("Wind").GetComponent<AudioSource>().volume;
		// 0.2 seconds into the fade the volume is between 0.4 and 0.8; 0.4 seconds later the loop
		// object is gone.
		Assert.InRange(volume, 0.4f, 0.8f);
		Run("wait 0.4\n");
		Assert.Null(GameObject.Find("Wind"));
	}

	[Fact]
	public void K10StopMusicStopsTheTrack()
	{
		Present();
		Run("wait 0.6\nclick SayDialog(Clone)\n");
		// The click that passes the first line stops the music.
		Assert.False(IntroloopPlayer.Instance.GetComponent<AudioSource>().isPlaying);
	}
}
