using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class BootTests : GameTest, IDisposable
{
	readonly TextWriter _stderr = Console.Error;
	readonly StringWriter _errors = new StringWriter();

	public BootTests()
	{
		// A new process shows the splash screens and has no background requested: both are static and
		// the tests share one process.
		typeof(SplashScreenController).GetField("_show", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
		((System.Collections.Generic.List<int>)typeof(BackgroundManager).GetField("_semaphore", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
		Console.SetError(_errors);
		Program.Start();
	}

	public void Dispose()
	{
		Console.SetError(_stderr);
	}

	static string Run(string commands)
	{
		var output = new StringWriter();
		Program.Run(new StringReader(commands), output);
		return output.ToString();
	}

	static string Gradient()
	{
		return GameObject.Find("Gradient").GetComponent<SpriteRenderer>().color.ToString();
	}

	[Fact]
	public void SplashScreensRunThenTheMainMenuShows()
	{
		Assert.Contains("Studio(Clone)", Run("wait 2\nlook\n"));
		Assert.Equal("RGBA(0.000, 0.000, 0.000, 1.000)", Gradient());
		Assert.Contains("Title(Clone)", Run("wait 2\nlook\n"));

		var look = Run("wait 6\nlook\n");
		Assert.Contains("Label: Play", look);
		Assert.Contains("Label: Quit", look);
		Assert.DoesNotContain("SplashScreen", look);
		Assert.DoesNotContain("Logo", look);
		Assert.Equal("RGBA(0.100, 0.120, 0.300, 1.000)", Gradient());
		Assert.DoesNotContain("Exception", _errors.ToString());
	}

	[Fact]
	public void EscapeSkipsTheScreenOnShow()
	{
		var look = Run("wait 1.5\nkey Escape\nwait 0.1\nlook\n");
		Assert.DoesNotContain("Studio(Clone)", look);
		Assert.Contains("Title(Clone)", look);

		look = Run("key Escape\nwait 0.1\nlook\n");
		Assert.DoesNotContain("Title(Clone)", look);
		Assert.Contains("Label: Play", look);
		Assert.DoesNotContain("Exception", _errors.ToString());
	}
}
