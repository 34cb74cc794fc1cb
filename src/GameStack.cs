using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

// The board's command stack: the movement wishes become commands, then the commands run in order, a step a tick.
public class GameStack : IGameStack, IStackEvents, ITickStats
{
	readonly ILogicBoard _board;
	readonly IRealMovimentManager _movement;
	readonly List<CCommand> _commands = new List<CCommand>();
	readonly List<Action> _afterTurn = new List<Action>();
	readonly EventSlot<ITickStats> _beforeTick = new EventSlot<ITickStats>();
	readonly EventSlot<ITickStats> _onPosTick = new EventSlot<ITickStats>();

	public GameStack(ILogicBoard board, IRealMovimentManager movement)
	{
		_board = board;
		_movement = movement;
	}

	public int CommandsQueueCount { get { return _commands.Count; } }
	public bool Working { get { return _commands.Count > 0 || _movement.PossibleCommands > 0; } }
	public IStackEvents Events { get { return this; } }
	public IEventRegister<ITickStats> BeforeTick { get { return _beforeTick; } }
	public IEventRegister<ITickStats> OnPosTick { get { return _onPosTick; } }

	// The run sets it: true while the vikings' commands resolve.
	public bool HasPlayerMoves { get; set; }

	public List<IPiece> NextCommandsSources
	{
		get { return _commands.Where(c => c.Source != null).Select(c => c.Source).ToList(); }
	}

	public List<IPiece> NextCommandsTargets
	{
		get { return _commands.SelectMany(c => c.Targets).Where(_board.Contains).Select(_board.GetPiece).ToList(); }
	}

	// A source gives one command for each unique factor at a time; -1 is no factor.
	public bool AddCommand(CCommand command)
	{
		if (command.UniqueFactor != -1 && _commands.Exists(c => c.Source == command.Source && c.UniqueFactor == command.UniqueFactor))
		{
			return false;
		}
		_commands.Add(command);
		return true;
	}

	public bool ExistsCommandWithSource(IPiece source)
	{
		return _commands.Exists(c => c.Source == source);
	}

	public void Clear()
	{
		_commands.Clear();
	}

	public void Tick()
	{
		_beforeTick.Trigger(this);
		_movement.Resolve();
		if (_commands.Count > 0)
		{
			var command = _commands[0];
			if (!command.Done && OnBoard(command.Source))
			{
				command.Step();
			}
			if (command.Done || !OnBoard(command.Source))
			{
				_commands.Remove(command);
			}
		}
		_onPosTick.Trigger(this);
	}

	public void ExecuteAfterThisTurn(Action action)
	{
		_afterTurn.Add(action);
	}

	// The run calls it when the monsters have answered.
	public void EndTurn()
	{
		var actions = _afterTurn.ToArray();
		_afterTurn.Clear();
		foreach (var action in actions)
		{
			action();
		}
	}

	// A command whose source has left the board is dropped.
	bool OnBoard(IPiece source)
	{
		return source == null || _board.GetPiece(source.Position) == source;
	}

	public IEnumerator<CCommand> GetEnumerator()
	{
		return _commands.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
