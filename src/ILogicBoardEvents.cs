/// <summary>
/// Groups board events: before and after a hero piece is cleared, piece destruction, a monster
/// explosion at a position, and before and after a stage is built from a level part.
/// </summary>
public interface ILogicBoardEvents
{
	IEventRegister<IPiece> BeforeHeroCleared{ get; }
	IEventRegister<IPiece> OnHeroCleared{ get; }
	IEventRegister<IPiece> OnPieceDestruction{ get; }
	IEventRegister<PiecePosition> OnMonsterExplosion{ get; }

	IEventRegister<ILevelPart> BeforeBuildStage { get; }
	IEventRegister<ILogicBoard> AfterBuildStage { get; }
}
