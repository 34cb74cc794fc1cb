/*
 * A board piece that combines the reaction and life views with position setting, hit handling,
 * type flags, components, statuses and events. Statuses are added together with a startable
 * duration.
 */
using UnityEngine;

public interface IPiece : IReactablePiece, ILogicLifePiece{

	void SetPosition(PiecePosition pos);

	IHitResult Hit(IPiece source, IHitInfo hit);

	/// <summary>
	/// The type flags are separate booleans, so nothing here prevents more than one from being
	/// true, for example IsMonster and IsBoss.
	/// </summary>
	bool IsEmpty{ get; }
	bool IsDestructable{ get; }
	bool IsViking { get; }
	bool IsGold{ get; }
	bool IsChest{ get; }
	bool IsTrap { get; }
	bool IsMonster{ get; }
	bool IsBoss { get; }

	IPieceComponentContainer Components { get; }

	/// <summary>
	/// Returns a bool for the add, and OnAddStatus carries the resulting status instance.
	/// </summary>
	bool AddStatus(IPieceStatus status, IStartableDuration duration);

	IEventRegister<IPiece> OnHitTaken{ get; }
	IEventRegister<int> OnDamageTaken{ get; }
	IEventRegister OnPieceSwapped{ get; }
	IEventRegister<IPieceStatusInstance> OnAddStatus { get; }

	IPieceStatusContainer Status { get; }
	ISemaphore CanAttack{ get; }

	void SayGoodbye();
}
