/*
 * Checks persistence: PersistencyAdapter files under PERSISTENT_PATH, deletion of one directory or
 * of everything, the Persistent reference and value wrappers, and a PlayerPrefs boolean surviving
 * a reset.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class SaveDataTests : GameTest
{
	/// <summary>
	/// A hyphen-free GUID suffix keeps every path unique, so files from other tests never collide.
	/// </summary>
	static string Unique(string name) { return name + System.Guid.NewGuid().ToString("N"); }

	[Fact]
	public void AdapterWritesUnderPersistencyAndReadsBackInANewAdapter()
	{
		var path = Unique("party");
		PersistencyAdapter.Current.Save(path, new List<string> { "Ragnar", "Lagertha" });

		Assert.True(File.Exists(Path.Combine(StarVikingsFileInfo.PERSISTENT_PATH, path)));
		// A fresh adapter reads what Current wrote, showing the data lives in files.
		IPersistencyAdapter again = new PersistencyAdapter();
		Assert.Equal(new List<string> { "Ragnar", "Lagertha" }, again.Load<List<string>>(path));

		again.Delete(path);
		Assert.False(PersistencyAdapter.Current.Exists(path));
		// Once the file is gone, LoadOrNew returns a new empty list.
		Assert.Empty(again.LoadOrNew<List<string>>(path));
	}

	[Fact]
	public void DeleteDirAndDeleteAllRemoveWhatWasSaved()
	{
		var dir = Unique("dir");
		var adapter = PersistencyAdapter.Current;
		adapter.Save(dir + "/a", 1);
		// The kept path sits outside dir, so DeleteDir leaves it and only DeleteAll removes it.
		adapter.Save("kept" + dir, 2);
		adapter.DeleteDir(dir, true);
		Assert.False(adapter.Exists(dir + "/a"));
		Assert.True(adapter.Exists("kept" + dir));

		adapter.DeleteAll();
		Assert.False(adapter.Exists("kept" + dir));
	}

	[Fact]
	public void PersistentReferenceAndValueAreWrittenAsFiles()
	{
		var refPath = Unique("ref");
		var valPath = Unique("val");
		var changes = new List<int>();
		var value = PersistentValue<int>.At(valPath);
		value.OnChange.Register(changes.Add);

		Persistent<List<int>>.At(refPath).ChangeReference(new List<int> { 3, 4 });
		value.Setter(7);

		Assert.Equal(new List<int> { 3, 4 }, new PersistencyAdapter().Load<List<int>>(refPath));
		Assert.Equal(7, new PersistencyAdapter().Load<int>(valPath));
		Assert.Equal(new List<int> { 7 }, changes);

		// Setting the value to 0 and the reference to null deletes their files; only the earlier 7
		// is checked among the change events.
		value.Setter(0);
		Persistent<List<int>>.At(refPath).ChangeReference(null);
		Assert.False(PersistencyAdapter.Current.Exists(valPath));
		Assert.False(PersistencyAdapter.Current.Exists(refPath));
	}

	[Fact]
	public void BooleanWrapperKeepsItsValueAcrossRuns()
	{
		new PlayerPrefsBooleanWrapper("tutorial").Value = true;
		// Headless.Reset between writing and reading shows that the wrapper reads its value back
		// from PlayerPrefs.
		Headless.Reset();
		Assert.True(new PlayerPrefsBooleanWrapper("tutorial").Value);

		new PlayerPrefsBooleanWrapper("tutorial").Value = false;
		Headless.Reset();
		Assert.False(new PlayerPrefsBooleanWrapper("tutorial").Value);
	}
}
