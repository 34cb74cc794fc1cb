/*
 * Queues move, walk and swap requests as deferred command builders keyed by their destination
 * cell. Resolve builds commands for the winning requests and pushes them onto the board's game
 * stack. Commands are created only at resolve time, so the factory sees the board as it is then.
 */
using System;
using System.Collections.Generic;
using System.Linq;

// Collects the pieces' wishes to move; Resolve turns them into commands, the first wish for a cell winning it.
public class MovementManager : IRealMovimentManager
{
	readonly CLogicBoard _board;
	readonly List<KeyValuePair<PiecePosition, Func<CCommand>>> _wishes = new List<KeyValuePair<PiecePosition, Func<CCommand>>>();

	public MovementManager(CLogicBoard board)
	{
		_board = board;
	}

	public int PossibleCommands
	{
		get { return _wishes.Count; }
	}

	public void RegisterMovementInterest(IPiece piece, PiecePosition destination, Action<PiecePosition> afterMoveCommand = null)
	{
		Wish(destination, () => Factory.Move(piece, destination, afterMoveCommand));
	}

	public void RegisterVikingWalkDesire(LogicVikingPiece viking, PiecePosition destination, int repetitions)
	{
		Wish(destination, () => Factory.Walk(viking, destination, repetitions));
	}

	public void RegisterSwapInterest(PiecePosition a, PiecePosition b, IEventTrigger<PiecePosition, PiecePosition> afterMoveCommand = null)
	{
		// A swap claims only cell b, so it does not block a wish for cell a.
		Wish(b, () => Factory.Swap(a, b, afterMoveCommand));
	}

	public void Resolve()
	{
		var claimed = new HashSet<PiecePosition>();
		// Copying and clearing first means wishes registered while commands are built go to the
		// next Resolve, not to this loop.
		var wishes = _wishes.ToArray();
		_wishes.Clear();
		// HashSet.Add returns false for a cell already claimed, as PiecePosition equality defines
		// it. So two moves to (1,1) yield one command, the earlier one.
		foreach (var wish in wishes.Where(w => claimed.Add(w.Key)))
		{
			_board.GameStack.AddCommand(wish.Value());
		}
	}

	/// <summary>
	/// Lists the pending destinations; right after Resolve the list is empty.
	/// </summary>
	public string debug()
	{
		return string.Join(" ", _wishes.Select(w => w.Key.ToString()).ToArray());
	}

	void Wish(PiecePosition destination, Func<CCommand> command)
	{
		_wishes.Add(new KeyValuePair<PiecePosition, Func<CCommand>>(destination, command));
	}

	CommandFactory Factory
	{
		// Casts to the concrete factory; if the board's factory is another type, the cast throws
		// here.
		get { return (CommandFactory)_board.CommandFactory; }
	}
}
