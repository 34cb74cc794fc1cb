/*
 * Declares a factory that builds CCommand objects for board actions such as hits, explosions,
 * heals, status effects and lever pulls; those commands can then be queued through
 * IGameStack.AddCommand. Many creators take a uniqueFactor int and an IEventTrigger to be called
 * back.
 */
using UnityEngine;

public interface ICommandFactory {
	CCommand CreateSpecialHitCommand(IPiece piece, PiecePosition targetPosition, IHitInfo hitInfo, int uniqueFactor);
	/// <summary>
	/// This overload has no trigger; the one below adds an IEventTrigger&lt;IHitResult&gt; that
	/// receives the hit result.
	/// </summary>
	CCommand CreateHitCommand(IPiece piece, PiecePosition targetPosition, IHitInfo hitInfo, int uniqueFactor);
	CCommand CreateHitCommand(IPiece piece, PiecePosition targetPosition, IHitInfo hitInfo, int uniqueFactor, IEventTrigger<IHitResult> toTrigger);
	CCommand CreateFaintCommand(IPiece piece, int uniqueFactor, IEventTrigger toTrigger);
	CCommand CreateCrossHitCommand(IPiece piece, IHitInfo hitInfo, int uniqueFactor, IEventTrigger toTrigger);
	CCommand CreateLeverCommand(LogicLeverPiece piece, IEventTrigger toTrigger);
	CCommand CreateSkeletonAttackCommand(IPiece source, PiecePosition[] positions, IHitInfo hitInfo, IEventTrigger toTrigger);
	/// <summary>
	/// vikingMove defaults to false and uniqueFactor to -1, so callers may omit both.
	/// </summary>
	CCommand CreateSquareExplosionCommand(IPiece source, PiecePosition pos, IHitInfo hitInfo, IEventTrigger toTrigger, bool vikingMove = false, int uniqueFactor = -1);
    CCommand CreateChieftanCommand(IPiece source);
    CCommand CreateRogueSnailAttackCommand(IPiece source, PiecePosition targetPosition, IEventTrigger toTrigger);
	CCommand CreateAddStatusCommand(IPiece source, IPiece target, IPieceStatus status, IStartableDuration duration);
	/// <summary>
	/// Takes two triggers: a plain one, and one that receives a PiecePosition.
	/// </summary>
	CCommand CreateBeastAttackCommand(LogicBeastSnailPiece beast, IHitInfo hitInfo, IEventTrigger toTrigger, IEventTrigger<PiecePosition> positions);
	CCommand VikingClearPart(IPiece viking);
    CCommand CreateHealCommand(IPiece source, ILogicVikingPiece target, int healValue);

    /// <summary>
    /// Directions are params, so a caller may pass none, one or several.
    /// </summary>
    CCommand PierceShotSequence(IPiece piece, IHitInfo hitInfo, int pierces, params EDirection[] directions);
	CCommand LaseSweep(IPiece source, int row, IHitInfo hitInfo, int uniqueFactor);

    /// <summary>
    /// Returns nothing, unlike every other member here, which returns a CCommand.
    /// </summary>
    void OpenDoors(LogicLeverPiece sourceLever);
}
