/// <summary>
/// State of a running level: the level, current part and board. It has events for selection, party
/// destruction and resurrection, full clears, monster explosions and description requests, plus run
/// events, a game events relay and a way to add time.
/// </summary>
public interface IRun
{
	ILevel Level{ get; }
	ILevelPart CurrentPart { get; }

	ILogicBoard Board { get; }
	IEventRegister<IPiece> OnSelection { get; }
	IEventRegister OnPartyDestruction{ get; }
	IEventRegister OnPartyRessurection{ get; }

	IEventRegister<uint> AllPiecesCleared{ get; }
	IEventRegister<PiecePosition> MonsterExplosion{ get; }

	IEventRegister<IPiece> OnDescriptionRequest{ get; }

	IRunEvents Events { get; }
	IGameEvents GameEventsRelay { get; }

	void IncreaseTimer(float seconds);
}
