/*
 * Drives a scene change through LoadingScreenManager in the headless game and checks what is on
 * screen frame by frame. The menu is gone after one frame and the ship animation runs while the
 * target loads. The Main scene appears only after about 0.6 seconds more, and a second load
 * returns to the menu with its state machine.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LoadingScreenTests : GameTest
{
	static Animator Ship()
	{
		return GameObject.Find("Ship").GetComponent<Animator>();
	}

	[Fact]
	public void LoadSceneShowsTheShipUntilTheTargetIsReadyThenActivatesIt()
	{
		Program.Start();
		Headless.Run(10);

		LoadingScreenManager.LoadScene("Main");
		Headless.Frame();
		Assert.Null(GameObject.Find("Menu"));
		Assert.True(Ship().GetBool("IsActive"));
		Assert.Equal("Shooter(Clone)", GameObject.Find("Viking5").transform.GetChild(0).name);

		Headless.Frame();
		Assert.False(Ship().GetBool("IsActive"));
		// Main is still unnamed 0.4 seconds after the ship stops and named 0.2 seconds later, so
		// the load finishes inside that window.
		Headless.Run(0.4f);
		Assert.Null(SceneManager.GetSceneByName("Main").name);
		Headless.Run(0.2f);
		Assert.Equal("Main", SceneManager.GetSceneByName("Main").name);
		Assert.Null(GameObject.Find("LoadingScreen"));
		Assert.NotNull(GameObject.Find("Main Camera"));

		LoadingScreenManager.LoadScene("Menu");
		Headless.Run(1);
		Assert.Equal("Menu", SceneManager.GetSceneByName("Menu").name);
		Assert.NotNull(GameObject.Find("Menu").GetComponent<MenuStateMachine>());
	}
}
