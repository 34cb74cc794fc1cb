using System;
using System.Collections.Generic;

// A command on the game stack: its source, the cells it aims at and its steps, one run a tick.
public class CCommand
{
	readonly Queue<Action> _steps = new Queue<Action>();

	public CCommand(IPiece source, int uniqueFactor, params PiecePosition[] targets)
	{
		Source = source;
		UniqueFactor = uniqueFactor;
		Targets = targets;
	}

	public IPiece Source { get; private set; }
	public int UniqueFactor { get; private set; }
	public PiecePosition[] Targets { get; private set; }

	public bool Done
	{
		get { return _steps.Count == 0; }
	}

	public CCommand Then(Action step)
	{
		_steps.Enqueue(step);
		return this;
	}

	public void Step()
	{
		_steps.Dequeue()();
	}
}
