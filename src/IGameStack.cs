using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Declares a command queue that can be enumerated as CCommand: commands are added, advanced with
/// Tick and cleared, pending sources and targets can be checked, and an Action can be set to run
/// after this turn.
/// </summary>
public interface IGameStack : IEnumerable<CCommand> {

	int CommandsQueueCount {get;}
	/// <summary>
	/// Returns a bool, so adding a command reports success or failure.
	/// </summary>
	bool AddCommand (CCommand command);
	void Clear ();
	void Tick ();
	bool Working { get; }

    List<IPiece> NextCommandsSources { get; }
    List<IPiece> NextCommandsTargets { get; }

    bool ExistsCommandWithSource(IPiece source);

    void ExecuteAfterThisTurn(System.Action action);

	IStackEvents Events { get; }
}
