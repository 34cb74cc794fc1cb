/*
 * Defines every usable board item as a nested singleton class and exposes them through static
 * accessors, a catalogue list, type predicates and a price table. A caller asks an item's
 * ValidPositions (and SecondValidPositions for two-step items) which cells it may target, then
 * calls Use with the chosen positions. NonEmptyItem.Use runs the item's UseLogic and reports the
 * use to the board's event broadcaster only when that succeeds. Single-target items go through
 * OnlyOnItem, which type-checks and validates the piece at the first position, while DirectUseItem
 * subclasses ignore positions entirely. Each item is one shared instance, so fields such as the
 * pending first selection of Teleport and Replacement are shared by every holder of that item.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemFactory
{
    /// <summary>
    /// Shared placeholder for an unoccupied item slot. Its IsEmpty is true and its Use always
    /// returns false. It is not part of AllItems, so Random never yields it.
    /// </summary>
    public static IItem Empty
    {
        get { return CEmptyItem.Instance; }
    }

    #region Potiones

    /// <summary>
    /// Every accessor returns the single instance held by that item class, so two reads of one
    /// property give the same object and any field on it is shared.
    /// </summary>
    public static IItem SmallLifePotion { get { return SmallLifePotionItem.Instance; } }
    public static IItem MinorLifePotion { get { return MinorLifePotionItem.Instance; } }
    public static IItem MajorLifePotion { get { return MajorLifePotionItem.Instance; } }
    public static IItem FullLifePotion { get { return FullLifePotionItem.Instance; } }

    public static IItem SmallEnergyPotion { get { return SmallEnergyPotionItem.Instance; } }
    public static IItem MinorEnergyPotion { get { return MinorEnergyPotionItem.Instance; } }
    public static IItem MajorEnergyPotion { get { return MajorEnergyPotionItem.Instance; } }
    public static IItem FullEnergyPotion { get { return FullEnergyPotionItem.Instance; } }

    #endregion

    #region Items

    #region Tier1

    public static IItem Teleport { get { return TeleporterItem.Instance; } }
    public static IItem Replecement { get { return ReplecementItem.Instance; } }
    public static IItem MinorRejuvenation { get { return MinorRejuvenationItem.Instance; } }
    public static IItem Rejuvenation { get { return RejuvenationItem.Instance; } }

    #endregion

    #region Tier 2

    public static IItem OrbitalStrike { get { return OrbitalStrikeItem.Instance; } }
    public static IItem LaserSweep { get { return LaserSweepItem.Instance; } }
    public static IItem Salt { get { return SaltItem.Instance; } }
    public static IItem Armor { get { return ArmorItem.Instance; } }
    public static IItem HeavyArmor { get { return HeavyArmorItem.Instance; } }
    public static IItem VibroAxe { get { return VibroAxeItem.Instance; } }
    public static IItem Rage { get { return RageItem.Instance; } }
    public static IItem IceRifle { get { return IceRifleItem.Instance; } }

    #endregion

    #region Tier3

    public static IItem MassRage { get { return MassRageItem.Instance; } }
    public static IItem TimeMachineFoward { get { return TimeMachineFowardItem.Instance; } }
    public static IItem TimeMachineSlow { get { return TimeMachineSlowItem.Instance; } }
    public static IItem Chaos { get { return ChaosItem.Instance; } }

    #endregion

    #endregion

    /// <summary>
    /// A fresh list is built on every read, so a caller may modify it without affecting later
    /// reads, but the 24 objects inside are the shared singletons. Its membership drives Random, so
    /// a new item must also be added here to be drawable.
    /// </summary>
    public static List<IItem> AllItems
    {
        get
        {
            return new List<IItem>()
            {
                SmallLifePotion,
                MinorLifePotion,
                MajorLifePotion,
                FullLifePotion,
                SmallEnergyPotion,
                MinorEnergyPotion,
                MajorEnergyPotion,
                FullEnergyPotion,
                Teleport,
                Replecement,
                MinorRejuvenation,
                Rejuvenation,
                OrbitalStrike,
                LaserSweep,
                Salt,
                Armor,
                HeavyArmor,
                VibroAxe,
                Rage,
                IceRifle,
                MassRage,
                TimeMachineFoward,
                TimeMachineSlow,
                Chaos,
            };
        }
    }

    /// <summary>
    /// These are type tests rather than reference comparisons, so any instance of these classes
    /// counts, and a null item yields false. Both rejuvenation items appear here and in Renergizer
    /// because they restore life and energy together.
    /// </summary>
    public static bool Healer(IItem item)
    {
        return (item is SmallLifePotionItem || item is MinorLifePotionItem || item is MajorLifePotionItem || item is FullLifePotionItem || item is MinorRejuvenationItem || item is RejuvenationItem);
    }
    /// <summary>
    /// Mirror of Healer for the energy side; a null item yields false.
    /// </summary>
    public static bool Renergizer(IItem item)
    {
        return (item is SmallEnergyPotionItem || item is MinorEnergyPotionItem || item is MajorEnergyPotionItem || item is FullEnergyPotionItem || item is MinorRejuvenationItem || item is RejuvenationItem);
    }

    /// <summary>
    /// Looks up a buy price by the runtime class name, so renaming an item class silently drops it
    /// to the default. Null costs 0. Each SellPrice below is three quarters of this value rounded
    /// down: 70 here gives 52 for MinorLifePotion, and 150 gives 112 for Salt. A change here should
    /// therefore be matched there.
    /// </summary>
    public static uint GetPrice(IItem item)
    {
        if (item == null) { return 0; }
        switch (item.GetType().Name)
        {
            //Life
            case "SmallLifePotionItem":
                return 200;
            case "MinorLifePotionItem":
                return 70;
            case "MajorLifePotionItem":
                return 600;
            case "FullLifePotionItem":
                return 1500;

            //Energy
            case "SmallEnergyPotionItem":
                return 400;
            case "MinorEnergyPotionItem":
                return 100;
            case "MajorEnergyPotionItem":
                return 900;
            case "FullEnergyPotionItem":
                return 1500;

            //Tier1
            case "TeleporterItem":
                return 800;
            case "ReplecementItem":
                return 200;
            case "MinorRejuvenationItem":
                return 900;
            case "RejuvenationItem":
                return 2000;

            //Tier2
            case "OrbitalStrikeItem":
                return 300;
            case "LaserSweepItem":
                return 1000;
            case "SaltItem":
                return 150;
            case "ArmorItem":
                return 200;
            case "HeavyArmorItem":
                return 500;
            case "VibroAxeItem":
                return 800;
            case "RageItem":
                return 200;
            case "IceRifleItem":
                return 500;

            //Tier3
            case "MassRageItem":
                return 1000;
            case "TimeMachineFowardItem":
                return 500;
            case "TimeMachineSlowItem":
                return 500;
            case "ChaosItem":
                return 600;

            // Reached by CEmptyItem, whose class name is not listed, and by any other IItem class
            // not named above.
            default:
                return 30;
        }
    }

    /// <summary>
    /// Range with int arguments excludes its upper bound, so the index runs from 0 to Count minus
    /// 1. Each of the 24 listed items is equally likely.
    /// </summary>
    public static IItem Random
    {
        get
        {
            List<IItem> items = AllItems;
            return items[UnityEngine.Random.Range(0, items.Count)];
        }
    }

    /// <summary>
    /// Base for all real items. IsEmpty is fixed to false, Use wraps the subclass's UseLogic, and
    /// RemoveFocus and QuickUse default to doing nothing and false.
    /// </summary>
    public abstract class NonEmptyItem : IItem
    {

        public bool IsEmpty
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The broadcast happens only after UseLogic reports success, so a failed call or a first
        /// selection step (such as Teleport's first position) produces no item-use event.
        /// </summary>
        public bool Use(ILogicBoard board, params PiecePosition[] positions)
        {
            if (UseLogic(board, positions))
            {
                NotifyUse();
                return true;
            }
            return false;
        }

        private void NotifyUse()
        {
            CLogicBoard.EventBroadcaster.TriggerItemUse(this);
        }

        /// <summary>
        /// True means the effect was applied or queued. False makes Use return false without
        /// broadcasting.
        /// </summary>
        public abstract bool UseLogic(ILogicBoard board, params PiecePosition[] positions);

        /// <summary>
        /// Cells the item can target in its first selection step.
        /// </summary>
        public abstract List<PiecePosition> ValidPositions(ILogicBoard board);
        /// <summary>
        /// Cells for a second selection step; empty for items that need only one step.
        /// </summary>
        public abstract List<PiecePosition> SecondValidPositions(ILogicBoard board);
        public abstract uint SellPrice { get; }

        /// <summary>
        /// Discards any half-finished selection; Teleport and Replacement override it to clear
        /// their pending cell.
        /// </summary>
        public virtual void RemoveFocus() { }

        /// <summary>
        /// DirectUseItem seals this to true; the other item classes shown keep false.
        /// </summary>
        public virtual bool QuickUse
        {
            get { return false; }
        }
    }

    /// <summary>
    /// Single-target item whose target must be a piece of type T, which may be a class or an
    /// interface. The piece is cast only after an is-test, so a piece of another type is rejected
    /// rather than throwing.
    /// </summary>
    public abstract class OnlyOnItem<T> : NonEmptyItem
    {

        public override bool UseLogic(ILogicBoard board, params PiecePosition[] positions)
        {
            // An empty position array fails. Only positions[0] is used, and extra positions are
            // ignored.
            if (positions.Length == 0) { return false; }
            IPiece piece = board.GetPiece(positions[0]);
            // The is-test runs first so IsValid never receives a wrong type. This repeats the
            // ValidPositions filter, so a position that was never offered is still rejected here.
            if(!(piece is T) || !IsValid((T)piece))
            {
                return false; //Not valid
            }
            return UseOn((T)piece, board);
        }

        /// <summary>
        /// Walks every piece the board enumerates and keeps those of type T that pass IsValid,
        /// matching what UseLogic accepts.
        /// </summary>
        public override List<PiecePosition> ValidPositions(ILogicBoard board)
        {
            List<PiecePosition> positions = new List<PiecePosition>();
            foreach (IPiece piece in board)
            {
                if(piece is T && IsValid((T)piece))
                {
                    positions.Add(piece.Position);
                }
            }
            return positions;
        }

        /// <summary>
        /// Single-step items never offer a second selection.
        /// </summary>
        public override List<PiecePosition> SecondValidPositions(ILogicBoard board)
        {
            return new List<PiecePosition>();
        }

        /// <summary>
        /// Accepts any T by default. Subclasses narrow it; the potions, for example, require the
        /// stat to be below its maximum.
        /// </summary>
        public virtual bool IsValid(T viking) { return true; }

        public abstract bool UseOn(T t, ILogicBoard board);

    }

    #region No viking

    #region Tier 1

    //Teleport
    public class TeleporterItem : NonEmptyItem
    {
        /// <summary>
        /// Only instance. Since _pos lives on it, the pending first selection is shared by every
        /// owner of this item.
        /// </summary>
        private static readonly TeleporterItem _instance = new TeleporterItem();
        public static TeleporterItem Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Static slot raised with the source and destination from the movement manager's callback.
        /// </summary>
        private static EventSlot<PiecePosition, PiecePosition> _onUse = new EventSlot<PiecePosition, PiecePosition>();
        public static IEventRegister<PiecePosition, PiecePosition> OnUse { get { return _onUse; } }

        /// <summary>
        /// First selected cell kept between calls. Null means no source has been chosen yet, which
        /// switches ValidPositions back to listing movable pieces.
        /// </summary>
        private PiecePosition _pos;

        private TeleporterItem()
        {

        }

        public override string ToString()
        {
            return "Teleport";
        }

        public sealed override uint SellPrice
        {
            get
            {
                return 600;
            }
        }


        /// <summary>
        /// Works as a two-call selection. A call with one position only records it in _pos and
        /// returns false. A call with two or more takes the first as source and the last as
        /// destination. For example, Use(board, A) stores A; then Use(board, A, B) checks that A
        /// holds a non-viking piece and B is empty before registering the move.
        /// </summary>
        public override bool UseLogic(ILogicBoard board, params PiecePosition[] positions)
        {
            if (positions.Length > 0)
            {
                _pos = positions[0];
            }
            // Returning false here keeps NonEmptyItem.Use from broadcasting on the first step.
            if (positions.Length < 2) { return false; }
            PiecePosition p1 = positions[0];
            PiecePosition p2 = positions[positions.Length - 1];
            // Picking the source again, an invalid source or an occupied destination fails. In
            // that case _pos still holds positions[0], so the selection stays pending until
            // RemoveFocus or a successful use.
            if (p1 == p2
                || !IsValid(board.GetPiece(p1))
                || !IsValidDestination(board.GetPiece(p2)))
            { return false; }
            // The move is handed to the movement manager instead of being done here, and OnUse is
            // raised from its callback rather than directly.
            board.MovementManager.RegisterMovementInterest(board.GetPiece(p1), p2, (PiecePosition pos) =>
            {
                _onUse.Trigger(p1, p2);
            });
            // Clearing the selection after success makes the next ValidPositions call list sources
            // again.
            _pos = null;
            return true;
        }

        public override void RemoveFocus()
        {
            _pos = null;
        }

        /// <summary>
        /// A source must be occupied and must not be a viking.
        /// </summary>
        bool IsValid(IPiece p)
        {
            return !p.IsEmpty && !p.IsViking;
        }

        bool IsValidDestination(IPiece p)
        {
            return p.IsEmpty;
        }

        /// <summary>
        /// Before a source is chosen, this lists every movable piece. Afterwards it lists the
        /// chosen source itself plus every empty cell, so the source stays selectable alongside the
        /// destinations.
        /// </summary>
        public override List<PiecePosition> ValidPositions(ILogicBoard board)
        {
            List<PiecePosition> validPositions = new List<PiecePosition>();
            if (_pos == null)
            {
                foreach (IPiece p in board)
                {
                    if (IsValid(p)) { validPositions.Add(p.Position); }
                }
            }
            else
            {
                validPositions.Add(_pos);
                foreach (IPiece p in board)
                {
                    if (IsValidDestination(p)) { validPositions.Add(p.Position); }
                }
            }
            return validPositions;
        }

        /// <summary>
        /// Offers destinations only while a source is pending; otherwise the list is empty.
        /// </summary>
        public override List<PiecePosition> SecondValidPositions(ILogicBoard board)
        {
            List<PiecePosition> validPositions = new List<PiecePosition>();
            if (_pos != null)
            {
                foreach (IPiece p in board)
                {
                    if (IsValidDestination(p)) { validPositions.Add(p.Position); }
                }
            }
            return validPositions;
        }

    }

    public class ReplecementItem : NonEmptyItem
    {
        private static readonly ReplecementItem _instance = new ReplecementItem();
        public static ReplecementItem Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Not raised in this class; it is handed to the movement manager along with the swap
        /// request.
        /// </summary>
        private static EventSlot<PiecePosition, PiecePosition> _onUse = new EventSlot<PiecePosition, PiecePosition>();
        public static IEventRegister<PiecePosition, PiecePosition> OnUse { get { return _onUse; } }

        /// <summary>
        /// Pending first selection, shared through the singleton in the same way as Teleport's.
        /// </summary>
        private PiecePosition _pos;

        private ReplecementItem()
        {

        }

        public override string ToString()
        {
            return "Replacement";
        }

        public sealed override uint SellPrice
        {
            get
            {
                return 150;
            }
        }

        public override void RemoveFocus()
        {
            _pos = null;
        }

        /// <summary>
        /// Same two-call pattern as Teleport: one position is stored and fails, while two or more
        /// use the first and last. No piece checks run here, only that the two cells differ, and
        /// the swap is registered with the movement manager.
        /// </summary>
        public override bool UseLogic(ILogicBoard board, params PiecePosition[] positions)
        {
            if (positions.Length > 0)
            {
                _pos = positions[0];
            }
            if (positions.Length < 2) { return false; }
            PiecePosition p1 = positions[0];
            PiecePosition p2 = positions[positions.Length - 1];
            if (p1 == p2) { return false; }
            board.MovementManager.RegisterSwapInterest(p1, p2, _onUse);
            _pos = null;
            return true;
        }

        bool IsValid(IPiece p)
        {
            return !p.IsEmpty && !p.IsViking;
        }

        /// <summary>
        /// Lists every occupied non-viking cell, whether or not a first cell is pending.
        /// </summary>
        public override List<PiecePosition> ValidPositions(ILogicBoard board)
        {
            List<PiecePosition> validPositions = new List<PiecePosition>();
            foreach (IPiece p in board)
            {
                if (IsValid(p)) { validPositions.Add(p.Position); }
            }
            return validPositions;
        }

        /// <summary>
        /// While a first cell is pending, the only second option offered is that same cell.
        /// </summary>
        public override List<PiecePosition> SecondValidPositions(ILogicBoard board)
        {
            List<PiecePosition> positions = new List<PiecePosition>();
            if (_pos != null)
            {
                positions.Add(_pos);
            }
            return positions;
        }
    }
    #endregion

    #endregion

    #region From viking

    #region Energy

    /// <summary>
    /// Shared base for the four energy potions. Each subclass supplies the amount and its own
    /// specific event.
    /// </summary>
    public abstract class EnergyPotionItem : OnlyOnItem<LogicVikingPiece>
    {
        /// <summary>
        /// Declared in this non-generic base, so one slot is shared by all four energy potions and
        /// fires for any of them. Each subclass keeps its own OnSpecificUse.
        /// </summary>
        private static EventSlot<PiecePosition> _onUse = new EventSlot<PiecePosition>();
        public static IEventRegister<PiecePosition> OnUse { get { return _onUse; } }

        protected abstract int RecoverValue(LogicVikingPiece viking);
        public abstract void TriggerSpecificUse(LogicVikingPiece viking);

        /// <summary>
        /// Order: recover energy, raise the viking's own mana-potion event, then the shared OnUse,
        /// then the subclass event. Listeners on the later events therefore see the energy already
        /// restored.
        /// </summary>
        public sealed override bool UseOn(LogicVikingPiece viking, ILogicBoard board)
        {
            viking.Energy.Recover(RecoverValue(viking));
            viking.TriggerOnManaPotionUsed();
            _onUse.Trigger(viking.Position);
            TriggerSpecificUse(viking);
            return true;
        }

        /// <summary>
        /// Only a viking whose energy is below Maximum can be targeted. The override is sealed, so
        /// no energy potion can change this rule.
        /// </summary>
        public sealed override bool IsValid(LogicVikingPiece viking)
        {
            return viking.Energy.Current < viking.Energy.Maximum;
        }
    }

    public class SmallEnergyPotionItem : EnergyPotionItem
    {
        private static readonly SmallEnergyPotionItem _instance = new SmallEnergyPotionItem();
        public static SmallEnergyPotionItem Instance
        {
            get { return _instance; }
        }

        private SmallEnergyPotionItem()
        {
        }

        private static EventSlot<PiecePosition> _onSpecificUse = new EventSlot<PiecePosition>();
        public static IEventRegister<PiecePosition> OnSpecificUse { get { return _onSpecificUse; } }

        public override void TriggerSpecificUse(LogicVikingPiece viking)
        {
            _onSpecificUse.Trigger(viking.Position);
        }

        public override string ToString()
        {
            return "EnergySmall";
        }

        /// <summary>
        /// Energy amounts are 1 for Minor, 2 for Small, 3 for Major and Maximum for Full.
        /// </summary>
        protected sealed override int RecoverValue(LogicVikingPiece viking)
        {
            return 2;
        }

        public sealed override uint SellPrice
        {
            get
            {
                return 300;
            }
        }
    }

    public class MinorEnergyPotionItem : EnergyPotionItem
    {
        private static readonly MinorEnergyPotionItem _instance = new MinorEnergyPotionItem();
        public static MinorEnergyPotionItem Instance
        {
            get { return _instance; }
        }

        private MinorEnergyPotionItem()
        {
        }

        private static EventSlot<PiecePosition> _onSpecificUse = new EventSlot<PiecePosition>();
        public static IEventRegister<PiecePosition> OnSpecificUse { get { return _onSpecificUse; } }

        public override void TriggerSpecificUse(LogicVikingPiece viking)
        {
            _onSpecificUse.Trigger(viking.Position);
        }

        public override string ToString()
        {
            return "EnergyMinor";
        }

        protected sealed override int RecoverValue(LogicVikingPiece viking)
        {
            return 1;
        }

        public sealed override uint SellPrice
        {
            get
            {
                return 75;
            }
        }
    }

    public class MajorEnergyPotionItem : EnergyPotionItem
    {
        private static readonly MajorEnergyPotionItem _instance = new MajorEnergyPotionItem();
        public static MajorEnergyPotionItem Instance
        {
            get { return _instance; }
        }

        private MajorEnergyPotionItem()
        {
        }

        private static EventSlot<PiecePosition> _onSpecificUse = new EventSlot<PiecePosition>();
        public static IEventRegister<PiecePosition> OnSpecificUse { get { return _onSpecificUse; } }

        public override void TriggerSpecificUse(LogicVikingPiece viking)
        {
            _onSpecificUse.Trigger(viking.Position);
        }

        public override string ToString()
        {
            return "EnergyMajor";
        }

        protected sealed override int RecoverValue(LogicVikingPiece viking)
        {
            return 3;
        }

        public sealed override uint SellPrice
        {
            get
            {
                return 675;
            }
        }
    }

    public class FullEnergyPotionItem : EnergyPotionItem
    {
        private static readonly FullEnergyPotionItem _instance = new FullEnergyPotionItem();
        public static FullEnergyPotionItem Instance
        {
            get { return _instance; }
        }

        private FullEnergyPotionItem()
        {
        }

        private static EventSlot<PiecePosition> _onSpecificUse = new EventSlot<PiecePosition>();
        public static IEventRegister<PiecePosition> OnSpecificUse { get { return _onSpecificUse; } }

        public override void TriggerSpecificUse(LogicVikingPiece viking)
        {
            _onSpecificUse.Trigger(viking.Position);
        }

        public override string ToString()
        {
            return "EnergyFull";
        }

        /// <summary>
        /// Passes the whole Maximum rather than the missing amount. How Recover handles an amount
        /// larger than the gap is up to the energy object.
        /// </summary>
        protected sealed override int RecoverValue(LogicVikingPiece viking)
        {
            return viking.Energy.Maximum;
        }

        public sealed override uint SellPrice
        {
            get
            {
                return 1125;
            }
        }
    }
    #endregion

    #region Life

    /// <summary>
    /// Life counterpart of EnergyPotionItem: one OnUse slot shared by all four life potions, and
    /// sealed targeting that requires CurrentLife below MaxLife.
    /// </summary>
    public abstract class LifePotionItem : OnlyOnItem<LogicVikingPiece>
    {
        private static EventSlot<PiecePosition> _onUse = new EventSlot<PiecePosition>();
        public static IEventRegister<PiecePosition> OnUse { get { return _onUse; } }

        protected abstract int HealValue(LogicVikingPiece viking);
        public abstract void TriggerSpecificUse(LogicVikingPiece viking);

        /// <summary>
        /// Heals first, then raises the viking's life-potion event, then the shared OnUse, and
        /// finally the subclass event.
        /// </summary>
        public sealed override bool UseOn(LogicVikingPiece viking, ILogicBoard board)
        {
            viking.Life.Heal(HealValue(viking));
            viking.TriggerOnLifePotionUsed();
            _onUse.Trigger(viking.Position);
            TriggerSpecificUse(viking);
            return true;
        }

        public sealed override bool IsValid(LogicVikingPiece viking)
        {
            return viking.Life.CurrentLife < viking.Life.MaxLife;
        }
    }

    public class SmallLifePotionItem : LifePotionItem
    {
        private static readonly SmallLifePotionItem _instance = new SmallLifePotionItem();
        public static SmallLifePotionItem Instance
        {
            get { return _instance; }
        }

        private SmallLifePotionItem()
        {
        }

        private static EventSlot<PiecePosition> _onSpecificUse = new EventSlot<PiecePosition>();
        public static IEventRegister<PiecePosition> OnSpecificUse { get { return _onSpecificUse; } }

        public override void TriggerSpecificUse(LogicVikingPiece viking)
        {
            _onSpecificUse.Trigger(viking.Position);
        }

        public override string ToString()
        {
            return "HealthSmall";
        }

        /// <summary>
        /// Heal amounts are 1 for Minor, 2 for Small, 3 for Major and MaxLife for Full.
        /// </summary>
        protected sealed override int HealValue(LogicVikingPiece viking)
        {
            return 2;
        }

        public sealed override uint SellPrice
        {
            get
            {
                return 150;
            }
        }
    }

    public class MinorLifePotionItem : LifePotionItem
    {
        private static readonly MinorLifePotionItem _instance = new MinorLifePotionItem();
        public static MinorLifePotionItem Instance
        {
            get { return _instance; }
        }

        private MinorLifePotionItem()
        {
        }

        private static EventSlot<PiecePosition> _onSpecificUse = new EventSlot<PiecePosition>();
        public static IEventRegister<PiecePosition> OnSpecificUse { get { return _onSpecificUse; } }

        public override void TriggerSpecificUse(LogicVikingPiece viking)
        {
            _onSpecificUse.Trigger(viking.Position);
        }

        public override string ToString()
        {
            return "HealthMinor";
        }

        protected sealed override int HealValue(LogicVikingPiece viking)
        {
            return 1;
        }

        public sealed override uint SellPrice
        {
            get
            {
                return 52;
            }
        }
    }

    public class MajorLifePotionItem : LifePotionItem
    {
        private static readonly MajorLifePotionItem _instance = new MajorLifePotionItem();
        public static MajorLifePotionItem Instance
        {
            get { return _instance; }
        }

        private MajorLifePotionItem()
        {
        }

        private static EventSlot<PiecePosition> _onSpecificUse = new EventSlot<PiecePosition>();
        public static IEventRegister<PiecePosition> OnSpecificUse { get { return _onSpecificUse; } }

        public override void TriggerSpecificUse(LogicVikingPiece viking)
        {
            _onSpecificUse.Trigger(viking.Position);
        }

        public override string ToString()
        {
            return "HealthMajor";
        }

        protected sealed override int HealValue(LogicVikingPiece viking)
        {
            return 3;
        }

        public sealed override uint SellPrice
        {
            get
            {
                return 450;
            }
        }
    }

    public class FullLifePotionItem : LifePotionItem
    {
        private static readonly FullLifePotionItem _instance = new FullLifePotionItem();
        public static FullLifePotionItem Instance
        {
            get { return _instance; }
        }

        private FullLifePotionItem()
        {
        }

        private static EventSlot<PiecePosition> _onSpecificUse = new EventSlot<PiecePosition>();
        public static IEventRegister<PiecePosition> OnSpecificUse { get { return _onSpecificUse; } }

        public override void TriggerSpecificUse(LogicVikingPiece viking)
        {
            _onSpecificUse.Trigger(viking.Position);
        }

        public override string ToString()
        {
            return "HealthFull";
        }

        /// <summary>
        /// Passes MaxLife itself rather than the missing amount. Rejuvenation, by contrast,
        /// computes the gap.
        /// </summary>
        protected sealed override int HealValue(LogicVikingPiece viking)
        {
            return viking.Life.MaxLife;
        }

        public sealed override uint SellPrice
        {
            get
            {
                return 1125;
            }
        }
    }
    #endregion
    #region Combo

    public class MinorRejuvenationItem : OnlyOnItem<LogicVikingPiece>
    {
        private static readonly MinorRejuvenationItem _instance = new MinorRejuvenationItem();
        public static MinorRejuvenationItem Instance
        {
            get { return _instance; }
        }

        private MinorRejuvenationItem()
        {
        }

        public override string ToString()
        {
            return "MinorRejuvenation";
        }

        private static EventSlot<PiecePosition> _onUse = new EventSlot<PiecePosition>();
        public static IEventRegister<PiecePosition> OnUse { get { return _onUse; } }

        /// <summary>
        /// OnUse fires before the stats change, and neither the viking's life-potion nor
        /// mana-potion event is raised. Each stat gets a flat 2.
        /// </summary>
        public sealed override bool UseOn(LogicVikingPiece viking, ILogicBoard board)
        {
            _onUse.Trigger(viking.Position);
            viking.Life.Heal(2);
            viking.Energy.Recover(2);
            return true;
        }

        public sealed override uint SellPrice
        {
            get
            {
                return 675;
            }
        }

        /// <summary>
        /// Targetable when either stat is below its maximum. A viking with full life but missing
        /// energy still qualifies, and Heal then receives 2 regardless.
        /// </summary>
        public sealed override bool IsValid(LogicVikingPiece viking)
        {
            return viking.Life.CurrentLife < viking.Life.MaxLife
                || viking.Energy.Current < viking.Energy.Maximum;
        }
    }

    public class RejuvenationItem : OnlyOnItem<LogicVikingPiece>
    {
        private static readonly RejuvenationItem _instance = new RejuvenationItem();
        public static RejuvenationItem Instance
        {
            get { return _instance; }
        }

        private RejuvenationItem()
        {
        }

        public override string ToString()
        {
            return "Rejuvenation";
        }

        private static EventSlot<PiecePosition> _onUse = new EventSlot<PiecePosition>();
        public static IEventRegister<PiecePosition> OnUse { get { return _onUse; } }

        /// <summary>
        /// Restores exactly the missing amounts. With MaxLife 5 and CurrentLife 3 it heals 2, and a
        /// stat that is already full receives 0.
        /// </summary>
        public sealed override bool UseOn(LogicVikingPiece viking, ILogicBoard board)
        {
            _onUse.Trigger(viking.Position);
            viking.Life.Heal(viking.Life.MaxLife - viking.Life.CurrentLife);
            viking.Energy.Recover(viking.Energy.Maximum - viking.Energy.Current);
            return true;
        }

        public sealed override uint SellPrice
        {
            get
            {
                return 1500;
            }
        }

        /// <summary>
        /// Same either-stat rule as MinorRejuvenation.
        /// </summary>
        public sealed override bool IsValid(LogicVikingPiece viking)
        {
            return viking.Life.CurrentLife < viking.Life.MaxLife
                || viking.Energy.Current < viking.Energy.Maximum;
        }
    }
    #endregion
    #region States

    public class ArmorItem : OnlyOnItem<LogicVikingPiece>
    {
        private static readonly ArmorItem _instance = new ArmorItem();
        public static ArmorItem Instance
        {
            get { return _instance; }
        }
        private static EventSlot<PiecePosition> _onUse = new EventSlot<PiecePosition>();
        public static IEventRegister<PiecePosition> OnUse { get { return _onUse; } }

        private ArmorItem()
        {
        }

        public override string ToString()
        {
            return "Armor";
        }

        public sealed override uint SellPrice
        {
            get
            {
                return 150;
            }
        }

        /// <summary>
        /// Adds a shield status whose duration is tied to the viking's OnHitTaken event with a
        /// count of 1. There is no IsValid override, so any viking can receive it.
        /// </summary>
        public sealed override bool UseOn(LogicVikingPiece viking, ILogicBoard board)
        {
            CountTickTriggerDuration duration = new CountTickTriggerDuration(board, viking.OnHitTaken, 1);
            viking.AddStatus(new LogicPiece.ShieldStatus(), duration);
            _onUse.Trigger(viking.Position);
            return true;
        }
    }

    public class HeavyArmorItem : OnlyOnItem<LogicVikingPiece>
    {
        private static readonly HeavyArmorItem _instance = new HeavyArmorItem();
        public static HeavyArmorItem Instance
        {
            get { return _instance; }
        }
        private static EventSlot<PiecePosition> _onUse = new EventSlot<PiecePosition>();
        public static IEventRegister<PiecePosition> OnUse { get { return _onUse; } }

        private HeavyArmorItem()
        {
        }

        public override string ToString()
        {
            return "HeavyArmor";
        }

        public sealed override uint SellPrice
        {
            get
            {
                return 375;
            }
        }

        /// <summary>
        /// The count of 2 in the duration is the only difference from ArmorItem.
        /// </summary>
        public sealed override bool UseOn(LogicVikingPiece viking, ILogicBoard board)
        {
            CountTickTriggerDuration duration = new CountTickTriggerDuration(board, viking.OnHitTaken, 2);
            viking.AddStatus(new LogicPiece.ShieldStatus(), duration);
            _onUse.Trigger(viking.Position);
            return true;
        }
    }

    public class SaltItem : OnlyOnItem<LogicVikingPiece>
    {
        private static readonly SaltItem _instance = new SaltItem();
        public static SaltItem Instance
        {
            get { return _instance; }
        }
        private static EventSlot<PiecePosition> _onUse = new EventSlot<PiecePosition>();
        public static IEventRegister<PiecePosition> OnUse { get { return _onUse; } }

        private SaltItem()
        {
        }

        public override string ToString()
        {
            return "Salt";
        }

        public sealed override uint SellPrice
        {
            get
            {
                return 112;
            }
        }

        /// <summary>
        /// The salt status gets an attack-count duration of 1 bound to this viking. It is tied to
        /// the viking's attacks rather than to hits taken.
        /// </summary>
        public sealed override bool UseOn(LogicVikingPiece viking, ILogicBoard board)
        {
            viking.AddStatus(new LogicPiece.SaltStatus(), new DurationFactory.AttackCountInstance(1, viking));
            _onUse.Trigger(viking.Position);
            return true;
        }
    }

    public class VibroAxeItem : OnlyOnItem<LogicVikingPiece>
    {
        private static readonly VibroAxeItem _instance = new VibroAxeItem();
        public static VibroAxeItem Instance
        {
            get { return _instance; }
        }
        private static EventSlot<PiecePosition> _onUse = new EventSlot<PiecePosition>();
        public static IEventRegister<PiecePosition> OnUse { get { return _onUse; } }

        private VibroAxeItem()
        {

        }

        public override string ToString()
        {
            return "VibroAxe";
        }

        public sealed override uint SellPrice
        {
            get
            {
                return 600;
            }
        }

        /// <summary>
        /// The Forever duration gives the status no count-based end.
        /// </summary>
        public sealed override bool UseOn(LogicVikingPiece viking, ILogicBoard board)
        {
            viking.AddStatus(new LogicPiece.VibroAxeStatus(), DurationFactory.Forever);
            _onUse.Trigger(viking.Position);
            return true;
        }
    }

    #endregion
    #region Directed to enemy

    /// <summary>
    /// Targets any piece implementing IReactablePiece. The same null argument is passed to
    /// WillReact in IsValid and to React here, so the check and the action match.
    /// </summary>
    public class RageItem : OnlyOnItem<IReactablePiece>
    {
        private static readonly RageItem _instance = new RageItem();
        public static RageItem Instance
        {
            get { return _instance; }
        }

        private static EventSlot<PiecePosition> _onUse = new EventSlot<PiecePosition>();
        public static IEventRegister<PiecePosition> OnUse { get { return _onUse; } }

        private RageItem()
        {
        }

        public override string ToString()
        {
            return "Rage";
        }

        public sealed override uint SellPrice
        {
            get
            {
                return 150;
            }
        }

        public sealed override bool UseOn(IReactablePiece t, ILogicBoard board)
        {
            t.React(null);
            _onUse.Trigger(t.Position);
            return true;
        }

        public sealed override bool IsValid(IReactablePiece enemy)
        {
            return enemy.WillReact(null);
        }
    }

    public class IceRifleItem : OnlyOnItem<CLogicEnemy>
    {
        private static readonly IceRifleItem _instance = new IceRifleItem();
        public static IceRifleItem Instance
        {
            get { return _instance; }
        }

        private static EventSlot<PiecePosition> _onUse = new EventSlot<PiecePosition>();
        public static IEventRegister<PiecePosition> OnUse { get { return _onUse; } }

        private IceRifleItem()
        {
        }

        public override string ToString()
        {
            return "IceRifle";
        }

        public sealed override uint SellPrice
        {
            get
            {
                return 375;
            }
        }

        /// <summary>
        /// Freezes by blocking the enemy's CanAttack with the status object itself as the key.
        /// Remove releases with that same object, so each freeze lifts only its own block.
        /// </summary>
        public class FrozenStatus : BaseStatus<CLogicEnemy>
        {
            public FrozenStatus()
            {
                
            }

            public override bool Apply(CLogicEnemy piece)
            {
                piece.CanAttack.Block(this);
                return true;
            }

            public override void Remove(CLogicEnemy piece)
            {
                piece.CanAttack.Release(this);
            }
        }

        /// <summary>
        /// A new FrozenStatus per use gives each application its own key, and the Forever duration
        /// gives it no count-based end. IsValid accepts every enemy, including ones already frozen.
        /// </summary>
        public override bool UseOn(CLogicEnemy t, ILogicBoard board)
        {
            FrozenStatus freeze = new FrozenStatus();
            t.AddStatus(freeze, DurationFactory.Forever);
            _onUse.Trigger(t.Position);
            return true;
        }

        public sealed override bool IsValid(CLogicEnemy enemy)
        {
            return true;
        }
    }
    #endregion
    #region Available Everywhere (Select something)

    public class OrbitalStrikeItem : NonEmptyItem
    {
        private static readonly OrbitalStrikeItem _instance = new OrbitalStrikeItem();
        public static OrbitalStrikeItem Instance
        {
            get { return _instance; }
        }

        private static EventSlot<PiecePosition> _onUse = new EventSlot<PiecePosition>();
        public static IEventRegister<PiecePosition> OnUse { get { return _onUse; } }

        private OrbitalStrikeItem()
        {
        }

        public override string ToString()
        {
            return "OrbitalStrike";
        }

        /// <summary>
        /// Queues one hit on positions[0] on the game stack rather than applying damage here, and
        /// raises OnUse at once. The position is not checked against ValidPositions, so any given
        /// position returns true.
        /// </summary>
        public override bool UseLogic(ILogicBoard board, params PiecePosition[] positions)
        {
            if (positions.Length == 0) { return false; }
            CCommand cmd = board.CommandFactory.CreateHitCommand(null, positions[0], HitInfo.DefaultVikingHit(2), -1);
            board.GameStack.AddCommand(cmd);
            _onUse.Trigger(positions[0]);
            return true;
        }

        /// <summary>
        /// Targets are occupied non-viking cells.
        /// </summary>
        public override List<PiecePosition> ValidPositions(ILogicBoard board)
        {
            List<PiecePosition> positions = new List<PiecePosition>();
            foreach (IPiece piece in board)
            {
                if (!piece.IsEmpty && !piece.IsViking)
                {
                    positions.Add(piece.Position);
                }
            }
            return positions;
        }

        public override List<PiecePosition> SecondValidPositions(ILogicBoard board)
        {
            return new List<PiecePosition>();
        }

        public sealed override uint SellPrice
        {
            get
            {
                return 225;
            }
        }
    }

    public class LaserSweepItem : NonEmptyItem
    {
        private static readonly LaserSweepItem _instance = new LaserSweepItem();
        public static LaserSweepItem Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Three separate slots let listeners follow the swept row, the full list of reported
        /// cells, or one event per cell.
        /// </summary>
        private static EventSlot<int> _onUseLine = new EventSlot<int>();
        public static IEventRegister<int> OnUseLine { get { return _onUseLine; } }

        private static EventSlot<List<PiecePosition>> _onUsePositions = new EventSlot<List<PiecePosition>>();
        public static IEventRegister<List<PiecePosition>> OnUsePositions { get { return _onUsePositions; } }

        private static EventSlot<PiecePosition> _onUsePosition = new EventSlot<PiecePosition>();
        public static IEventRegister<PiecePosition> OnUsePosition { get { return _onUsePosition; } }

        private LaserSweepItem()
        {
        }

        public override string ToString()
        {
            return "LaserSweep";
        }

        /// <summary>
        /// Only the row (Y) of the first position matters. For example, choosing a piece at Y 2
        /// queues a sweep of row 2 and fires OnUseLine with 2. It then fires OnUsePosition for each
        /// occupied non-viking cell in that row, and finally OnUsePositions with those cells.
        /// </summary>
        public override bool UseLogic(ILogicBoard board, params PiecePosition[] positions)
        {
            if (positions.Length == 0) { return false; }
            int line = positions[0].Y;
            CCommand cmd = board.CommandFactory.LaseSweep(null, line, HitInfo.DefaultVikingHit(2), -1);
            board.GameStack.AddCommand(cmd);
            _onUseLine.Trigger(line);
            List<PiecePosition> hitPositions = new List<PiecePosition>();
            // Reported cells come from the board as it stands when Use runs, using the
            // ValidPositions filter, so vikings on the row are never reported.
            List<PiecePosition> validPositions = ValidPositions(board);
            foreach (PiecePosition pos in validPositions)
            {
                if (pos.Y == line) { hitPositions.Add(pos); _onUsePosition.Trigger(pos); }
            }
            _onUsePositions.Trigger(hitPositions);
            return true;
        }

        public override List<PiecePosition> ValidPositions(ILogicBoard board)
        {
            List<PiecePosition> positions = new List<PiecePosition>();
            foreach (IPiece piece in board)
            {
                if (!piece.IsEmpty && !piece.IsViking)
                {
                    positions.Add(piece.Position);
                }
            }
            return positions;
        }

        public override List<PiecePosition> SecondValidPositions(ILogicBoard board)
        {
            return new List<PiecePosition>();
        }

        public sealed override uint SellPrice
        {
            get
            {
                return 750;
            }
        }
    }

    #endregion
    #region Direct use items

    /// <summary>
    /// Items that act without a target. QuickUse is sealed to true, positions passed to Use are
    /// discarded, and both position queries return empty lists.
    /// </summary>
    public abstract class DirectUseItem : NonEmptyItem
    {
        public sealed override bool QuickUse
        {
            get
            {
                return true; //Direct use item never reference a position
            }
        }

        public sealed override bool UseLogic(ILogicBoard board, params PiecePosition[] positions)
        {
            return UseDirectLogic(board);
        }

        public sealed override List<PiecePosition> ValidPositions(ILogicBoard board)
        {
            return new List<PiecePosition>();
        }
        public sealed override List<PiecePosition> SecondValidPositions(ILogicBoard board)
        {
            return new List<PiecePosition>();
        }

        /// <summary>
        /// Subclass effect; its return value becomes the result of Use.
        /// </summary>
        protected abstract bool UseDirectLogic(ILogicBoard board);
    }

    public class ChaosItem : DirectUseItem
    {
        private static readonly ChaosItem _instance = new ChaosItem();
        public static ChaosItem Instance
        {
            get { return _instance; }
        }

        private static EventSlot _onUseInstance = new EventSlot();
        public static IEventRegister OnUseInstance { get { return _onUseInstance; } }

        private static EventSlot<List<PiecePosition>> _onUsePositions = new EventSlot<List<PiecePosition>>();
        public static IEventRegister<List<PiecePosition>> OnUsePositions { get { return _onUsePositions; } }

        private static EventSlot<PiecePosition> _onUsePosition = new EventSlot<PiecePosition>();
        public static IEventRegister<PiecePosition> OnUsePosition { get { return _onUsePosition; } }

        private ChaosItem()
        {
        }

        public override string ToString()
        {
            return "Chaos";
        }

        protected sealed override bool UseDirectLogic(ILogicBoard board)
        {
            List<PiecePosition> positions = new List<PiecePosition>();
            // Candidates are every occupied cell, vikings included, unlike the targeting items
            // above.
            foreach (IPiece piece in board)
            {
                if (!piece.IsEmpty) { positions.Add(piece.Position); }
            }
            // The instance event fires only if at least one candidate exists, yet the method still
            // returns true on an empty board.
            if (positions.Count > 0) { _onUseInstance.Trigger(); }
            List<PiecePosition> hitPositions = new List<PiecePosition>();
            // Draws up to five distinct cells by removing each pick from the list. With 3 occupied
            // cells the loop stops after 3 because the list empties; with 8 it stops after 5.
            for (int i = 5; positions.Count > 0 && i > 0; i--)
            {
                int index = UnityEngine.Random.Range(0, positions.Count);
                PiecePosition pos = positions[index];
                positions.RemoveAt(index);
                // pos is declared inside the loop, so each callback captures its own cell.
                // OnUsePosition fires from the hit command's callback, whereas OnUsePositions
                // below fires as soon as all commands are queued.
                CCommand cmd = board.CommandFactory.CreateHitCommand(null, pos, HitInfo.DefaultVikingHit(2), -1, new ActionEventCapsule<IHitResult>((IHitResult hr) =>
                {
                    _onUsePosition.Trigger(pos);
                }));
                hitPositions.Add(pos);
                board.GameStack.AddCommand(cmd);
            }
            _onUsePositions.Trigger(hitPositions);
            return true;
        }

        public sealed override uint SellPrice
        {
            get
            {
                return 450;
            }
        }
    }

    public class MassRageItem : DirectUseItem
    {
        private static readonly MassRageItem _instance = new MassRageItem();
        public static MassRageItem Instance
        {
            get { return _instance; }
        }

        private static EventSlot _onUseInstance = new EventSlot();
        public static IEventRegister OnUseInstance { get { return _onUseInstance; } }

        private static EventSlot<List<PiecePosition>> _onUsePositions = new EventSlot<List<PiecePosition>>();
        public static IEventRegister<List<PiecePosition>> OnUsePositions { get { return _onUsePositions; } }

        private static EventSlot<PiecePosition> _onUsePosition = new EventSlot<PiecePosition>();
        public static IEventRegister<PiecePosition> OnUsePosition { get { return _onUsePosition; } }

        private MassRageItem()
        {
        }

        public override string ToString()
        {
            return "MassRage";
        }

        /// <summary>
        /// Calls React on every board piece whose WillReact(null) is true, in enumeration order,
        /// raising OnUsePosition for each inside the loop. OnUseInstance and OnUsePositions follow
        /// unconditionally, even when the list is empty, and the method always returns true.
        /// </summary>
        protected sealed override bool UseDirectLogic(ILogicBoard board)
        {
            List<PiecePosition> positions = new List<PiecePosition>();
            foreach (IPiece piece in board)
            {
                if (piece.WillReact(null))
                {
                    piece.React(null);
                    _onUsePosition.Trigger(piece.Position);
                    positions.Add(piece.Position);
                }
            }
            _onUseInstance.Trigger();
            _onUsePositions.Trigger(positions);
            return true;
        }

        public sealed override uint SellPrice
        {
            get
            {
                return 750;
            }
        }
    }

    public class TimeMachineFowardItem : DirectUseItem
    {
        private static readonly TimeMachineFowardItem _instance = new TimeMachineFowardItem();
        public static TimeMachineFowardItem Instance
        {
            get { return _instance; }
        }

        private static EventSlot _onUseInstance = new EventSlot();
        public static IEventRegister OnUse { get { return _onUseInstance; } }

        private TimeMachineFowardItem()
        {
        }

        public override string ToString()
        {
            return "TimeMachineFoward";
        }

        /// <summary>
        /// The event fires before the board duration is advanced; the effect itself lives in
        /// board.Duration.
        /// </summary>
        protected sealed override bool UseDirectLogic(ILogicBoard board)
        {
            _onUseInstance.Trigger();
            board.Duration.TimeMachineFoward();
            return true;
        }

        public sealed override uint SellPrice
        {
            get
            {
                return 375;
            }
        }
    }

    public class TimeMachineSlowItem : DirectUseItem
    {
        private static readonly TimeMachineSlowItem _instance = new TimeMachineSlowItem();
        public static TimeMachineSlowItem Instance
        {
            get { return _instance; }
        }

        private static EventSlot _onUseInstance = new EventSlot();
        public static IEventRegister OnUse { get { return _onUseInstance; } }

        private TimeMachineSlowItem()
        {
        }

        public override string ToString()
        {
            return "TimeMachineSlow";
        }

        /// <summary>
        /// Passes 2 to the slow operation; the event again fires first.
        /// </summary>
        protected sealed override bool UseDirectLogic(ILogicBoard board)
        {
            _onUseInstance.Trigger();
            board.Duration.TimeMachineSlow(2);
            return true;
        }

        public sealed override uint SellPrice
        {
            get
            {
                return 375;
            }
        }
    }
    #endregion
    #endregion
    /// <summary>
    /// Private placeholder reachable only through ItemFactory.Empty. Use, ValidPositions and
    /// SecondValidPositions are explicit interface members, so they can be called only through an
    /// IItem reference.
    /// </summary>
    private class CEmptyItem : IItem
    {
        private static readonly CEmptyItem _instance = new CEmptyItem();
        public static CEmptyItem Instance
        {
            get { return _instance; }
        }
        private CEmptyItem()
        {
        }

        public bool IsEmpty
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Always fails, so no effect runs and nothing is broadcast.
        /// </summary>
        bool IItem.Use(ILogicBoard board, params PiecePosition[] positions)
        {
            return false;
        }

        List<PiecePosition> IItem.ValidPositions(ILogicBoard board)
        {
            return new List<PiecePosition>();
        }

        List<PiecePosition> IItem.SecondValidPositions(ILogicBoard board)
        {
            return new List<PiecePosition>();
        }

        public virtual void RemoveFocus() { }

        public bool QuickUse
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Sells for 0, although GetPrice gives this class the default of 30.
        /// </summary>
        public uint SellPrice
        {
            get
            {
                return 0;
            }
        }

    }
}
