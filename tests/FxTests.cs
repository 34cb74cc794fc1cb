/*
 * Checks sounds, music and visual effects: the clips of a button, of hits and of hurt vikings, how
 * duplicate sounds overlap, theme changes between scenes, and where piece, item and text effects
 * appear and for how long. Heard samples playing sources frame by frame, and Shown finds effect
 * clones by prefab name. World points come from the cell mapping in the class comment.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Cell (x, y) of the board is at screen point (352 + 72x, 216 + 72y) and at world point (x - 4, y - 2).
public class FxTests : GameTest
{
	// The clips of the sounds playing at the end of each frame for that long.
	static List<string> Heard(float seconds)
	{
		// Samples once before each frame advance and once more at the end, seconds·30 + 1 times in
		// all, so Heard(0) reads the current frame without advancing. A clip playing across frames
		// is listed once per frame.
		var heard = new List<string>();
		for (var i = 0; ; i++)
		{
			// Roots holding the IntroloopPlayer are skipped, so music never counts as a sound.
			heard.AddRange(Headless.Roots.Where(r => r.GetComponent<IntroloopPlayer>() == null).Select(r => r.GetComponent<AudioSource>()).Where(s => s != null && s.isPlaying).Select(s => s.clip.name));
			if (i >= seconds * 30)
			{
				return heard;
			}
			Headless.Frame();
		}
	}

	// Where the effects of that prefab are now.
	static Vector3[] Shown(string prefab)
	{
		return Headless.Roots.Where(r => r.name == prefab + "(Clone)").Select(r => r.transform.position).ToArray();
	}

	[Fact]
	public void AButtonAHitAndAHurtVikingPlayTheirClipsAndTheBoardsHitsWaitForItsTick()
	{
		Program.Start();
		Run("wait 10\n");
		// Invoking the button's onClick directly is enough to play the Click clip.
		GameObject.Find("PlayButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
		Assert.Equal(new[] { "Click" }, Heard(0));

		Run("click PlayButton\nwait 2\nclick Level1\nclick PlayButton\nwait 5\n");
		var run = Guaranteed<CBoard>.Instance.CurrentMatch;
		var sneaky = At(run, 0, 2);
		run.Board.GameStack.AddCommand(run.Board.CommandFactory.CreateHitCommand(null, sneaky.Position, HitInfo.DefaultMonsterHit(1), -1));
		// Nothing plays right after the hit is queued; the sounds only come during the following
		// second.
		Assert.Empty(Heard(0));
		var heard = Heard(1);
		Assert.Contains(heard, c => c == "Hit1" || c == "Hit2");
		Assert.Contains(heard, c => c == "HurtMale1" || c == "HurtMale2");
		// The sneaky viking uses the male hurt clips.
		Assert.DoesNotContain(heard, c => c.StartsWith("HurtFemale"));
	}

	[Fact]
	public void APlayBeforeAKeptDelayedOneReplacesItOnlyWithinTheTolerance()
	{
		Program.Start();
		var hit = Resources.Load<GameObject>("Audio/SFX/Hit").GetComponent<OverlapToleranceRandomClipFX>();
		// Advances one frame, then counts every source under the roots whose clip name starts with
		// Hit.
		int Hits()
		{
			Headless.Frame();
			return Headless.Roots.SelectMany(r => r.GetComponentsInChildren<AudioSource>()).Count(s => s.clip.name.StartsWith("Hit"));
		}
		hit.PlayUnrepeated(Vector3.zero, null, 0.8f);
		hit.PlayUnrepeated(Vector3.zero, null, 0.3f);
		// Two calls with different last arguments leave two Hit sources.
		Assert.Equal(2, Hits());
		hit.PlayUnrepeated(GameObject.Find("Main Camera").transform, null, 0.75f);
		// A third call, this time anchored to the camera, does not add a third source.
		Assert.Equal(2, Hits());
	}

	[Fact]
	public void TheMenuLevelAndVictoryThemesPlayUntilTheLoadingScreenLeavesAndTheXpBarsTick()
	{
		Program.Start();
		Run("wait 10\n");
		var music = IntroloopPlayer.Instance.GetComponent<AudioSource>();
		var themes = new List<string>();
		var sounds = new List<string>();
		// Adds a theme entry only when the music changes, with - for silence, and collects every
		// sound heard over seconds·30 frames.
		void Listen(float seconds)
		{
			for (var i = 0; i < seconds * 30; i++)
			{
				var now = music.isPlaying ? music.clip.name : "-";
				if (themes.LastOrDefault() != now)
				{
					themes.Add(now);
				}
				sounds.AddRange(Heard(0));
				Headless.Frame();
			}
		}
		LevelManager.Choose(null, Resources.Load<LevelInstance>("Levels/Level1"));
		LoadingScreenManager.LoadScene("Main");
		Listen(5);
		var run = Guaranteed<CBoard>.Instance.CurrentMatch;
		// Hits every monster with power 99 and listens for a second, repeating until the run is
		// over.
		while (!run.Over)
		{
			foreach (var monster in run.Board.Where(p => p.IsMonster).ToList())
			{
				run.Board.GameStack.AddCommand(run.Board.CommandFactory.CreateHitCommand(null, monster.Position, HitInfo.DefaultVikingHit(99), -1));
			}
			Listen(1);
		}
		Listen(8);
		Assert.Contains("XpTick", sounds);
		Run("click Continue\n");
		Listen(4);
		Assert.NotNull(GameObject.Find("Menu"));
		// Music stops during each loading screen and the victory theme plays before the menu theme
		// returns.
		Assert.Equal(new[] { "MainTheme", "-", "Vikings", "Victory", "-", "MainTheme" }, themes);
	}

	[Fact]
	public void APiecesEffectsPlayAtItWhenItsEventsFireAndGoWhenTheyEnd()
	{
		var run = Play("Level1");
		// The drag from (0,3) kills the snail at (3,3), whose world point is (3 - 4, 3 - 2) =
		// (-1,1).
		Run("mouse 352 432 down\nmouse 712 432 move\nmouse 712 432 up\nwait 0.3\n");
		Assert.True(At(run, 3, 3).IsEmpty);
		Assert.Contains(new Vector3(-1, 1, 0), Shown("Hit"));
		Assert.Equal(new[] { new Vector3(-1, 1, 0) }, Shown("Death"));
		Run("wait 0.5\n");
		// The death effect has gone half a second later.
		Assert.Empty(Shown("Death"));

		// 288 = 216 + 72 and 496 = 352 + 72·2, so this drag runs from (0,1) to (2,1); the slash
		// shows at world (-1,-1), cell (3,1).
		Run("mouse 352 288 down\nmouse 496 288 move\nmouse 496 288 up\nwait 0.5\n");
		Assert.Contains(new Vector3(-1, -1, 0), Shown("Slash"));

		// The shooter's mortar (its skill: a touch on it, then on the cell below) explodes where its shell lands.
		var shooter = run.Board.First(p => p is CLogicVikingShooterPiece).Position;
		var cell = (352 + 72 * shooter.X) + " " + (216 + 72 * shooter.Y);
		// 144 + 72y = 216 + 72(y - 1), the screen row of the cell below the shooter.
		var below = (352 + 72 * shooter.X) + " " + (144 + 72 * shooter.Y);
		Run("wait 2\nmouse " + cell + " down\nmouse " + cell + " up\nmouse " + below + " down\nmouse " + below + " up\nwait 0.5\n");
		// World (x - 4, y - 3) is the cell just below the shooter.
		Assert.Contains(new Vector3(shooter.X - 4, shooter.Y - 3, 0), Shown("Explosion"));
	}

	[Fact]
	public void ALavaSnailsEffectPlaysAtTheCellItHitsAndTheBeastTellsAtItself()
	{
		Play("Level6");
		// Level6: the drag is from (0,3) to (1,3); lava shows at world (-3,1), which is cell
		// (1,3).
		Run("mouse 352 432 down\nmouse 424 432 move\nmouse 424 432 up\nwait 0.5\n");
		Assert.Contains(new Vector3(-3, 1, 0), Shown("Lava"));
		Assert.DoesNotContain(new Vector3(0, 1, 0), Shown("Lava"));
		// The tell shows once, at world (2,0), which is cell (6,2).
		Assert.Equal(new[] { new Vector3(2, 0, 0) }, Shown("Tell"));
	}

	[Fact]
	public void AnItemsEffectPlaysAtItsTarget()
	{
		var run = Play("Level1");
		var tank = At(run, 0, 3);
		// The tank is hurt first, so the potion can be used and Use returns true.
		tank.Hit(null, HitInfo.DefaultMonsterHit(1));
		Assert.True(ItemFactory.SmallLifePotion.Use(run.Board, tank.Position));
		Run("wait 0.1\n");
		Assert.Contains(new Vector3(-4, 1, 0), Shown("Item"));
	}

	[Fact]
	public void DamageTextsFloatHalfASecondApartAndANotificationHidesAfterItsTime()
	{
		var run = Play("Level1");
		var tank = At(run, 0, 3);
		tank.Hit(null, HitInfo.DefaultMonsterHit(1));
		tank.Hit(null, HitInfo.DefaultMonsterHit(2));
		Assert.Contains("TextFx(Clone)\n  Text: -1\n", Run("wait 0.1\nlook\n"));
		// The -2 text is absent at 0.4 seconds and present at 0.6, half a second after -1.
		Assert.DoesNotContain("-2", Run("wait 0.3\nlook\n"));
		Assert.Contains("TextFx(Clone)\n  Text: -2\n", Run("wait 0.2\nlook\n"));
		// The key is shown as its localized text, Play.
		NewFxEngine.FloatingText("MENU_PLAY", Vector3.one);
		Assert.Contains("TextFx(Clone)\n  Text: Play\n", Run("look\n"));

		var box = GameObject.Find("Notification").GetComponent<NotificationBox>();
		var text = box.m_text.GetComponent<Renderer>();
		Assert.All(box.GetComponentsInChildren<Renderer>(), r => Assert.False(r.enabled));
		Guaranteed<CBoard>.Instance.TemporaryNotification("MENU_PLAY");
		Assert.Contains("Notification\n  Icon\n  Text: Play\n", Run("look\n"));
		Assert.True(text.enabled);
		Assert.False(box.m_sprite.enabled);
		// Only the text shows, without icon, and it is hidden again 2.1 seconds later.
		Run("wait 2.1\n");
		Assert.False(text.enabled);

		// With an icon name the sprite shows, and the text is still visible after five seconds.
		box.AddContent("MENU_QUIT", "Hat");
		Assert.Equal("Hat", box.m_sprite.sprite.name);
		Assert.True(box.m_sprite.enabled);
		Run("wait 5\n");
		Assert.True(text.enabled);
		box.AddContent("MENU_PLAY", 1f);
		Assert.False(box.m_sprite.enabled);
		// Content without an icon hides the sprite and sets the text to x 0; RemoveNotification
		// hides every renderer.
		Assert.Equal(0f, box.m_text.transform.localPosition.x);
		box.RemoveNotification();
		Assert.All(box.GetComponentsInChildren<Renderer>(), r => Assert.False(r.enabled));
	}
}
