using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh engine and a fresh data folder (GAME_DATA_DIR). The save-data folder of the
/// scripts (StarVikingsFileInfo.PERSISTENT_PATH) is fixed at its first use in the process.
/// </summary>
public abstract class GameTest
{
	protected readonly string DataDir;

	protected GameTest()
	{
		DataDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(DataDir);
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
		Headless.Reset();
	}
}
