using System;

public class CRun
{
	// -1 means no item is selected.
	public int SelectedItem { get; set; } = -1;

	public bool IsInCastMode
	{
		get { throw new NotImplementedException("level play"); }
	}

	public ILogicBoard Board
	{
		get { throw new NotImplementedException("level play"); }
	}

	public void NextStage()
	{
		throw new NotImplementedException("level play");
	}
}
