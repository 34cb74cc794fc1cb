/*
 * Plays visual effects when a chosen item is used. Start subscribes one listener to that item's
 * use event, and the listener turns the board positions it receives into effect positions
 * according to the serialized positioning mode. Every listener carries IsValid as its condition,
 * so Disable and OnDestroy clear _isValid without unsubscribing anything. Positions come from
 * CBoard cell positions: used as they are, with x zeroed, averaged, or replaced by null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ItemFxInstance : FxInstance {
    
    [SerializeField]
    EItemUseEvent _event;
    
    [SerializeField]
    EPositionSystem _positioning;
    
    /// <summary>
    /// Set true by Start and false by Disable or OnDestroy; it is read only through IsValid.
    /// </summary>
    bool _isValid;

    private bool IsValid {
        get { return this != null && _isValid; }
    }

    void OnDestroy() {
        _isValid = false;
    }

    /// <summary>
    /// Returns the cell's world position in most modes. DefaultPos returns null so the effect uses
    /// its default placement. RowCenter keeps y and z but zeroes x, so a cell at (2.5, 1, 0)
    /// becomes (0, 1, 0). MedianPosition, Position1, Position2 and EachTargetPosition all fall
    /// through to the default branch here.
    /// </summary>
    Vector3? CalculatePosition(PiecePosition pos) {
        var board = Guaranteed<CBoard>.Instance;
        var v = board.GetCellPosition(pos);
        switch (_positioning) {
            case EPositionSystem.DefaultPos:
                return null;
            case EPositionSystem.RowCenter:
                v.x = 0;
                return v;
            default:
                return v;
        }
    }

    /// <summary>
    /// This computes the arithmetic mean: each cell position is divided by the count before it is
    /// summed, so cells at (0, 0, 0) and (2, 4, 0) give (1, 2, 0). An empty list skips the loop and
    /// returns Vector3.zero, so nothing is divided by zero.
    /// </summary>
    Vector3 CalculatePositionMedian(List<PiecePosition> list) {
        var board = Guaranteed<CBoard>.Instance;
        var res = Vector3.zero;
        for (int i = 0; i < list.Count; i++) {
            res += board.GetCellPosition(list[i]) / list.Count;
        }
        return res;
    }
    
    /// <summary>
    /// Used for items that report two positions. Position1 and Position2 pick one of them,
    /// MedianPosition averages both, and DefaultPos plays once with no position. Any other mode,
    /// EachTargetPosition or RowCenter, plays twice, once for each position.
    /// </summary>
    IEventTrigger<PiecePosition, PiecePosition> DualPositionTrigger() {
        return new ConditionalEventListener<PiecePosition, PiecePosition>((p1, p2) => {
            if (_positioning == EPositionSystem.MedianPosition) {
                var list = new List<PiecePosition>();
                list.Add(p1);
                list.Add(p2);
                PlayFxTrigger(null, CalculatePositionMedian(list));
            } else if (_positioning == EPositionSystem.Position1) {
                PlayFxTrigger(null, CalculatePosition(p1));
            } else if (_positioning == EPositionSystem.Position2) {
                PlayFxTrigger(null, CalculatePosition(p2));
            } else if (_positioning == EPositionSystem.DefaultPos) {
                PlayFxTrigger(null, null);
            } else {
                PlayFxTrigger(null, CalculatePosition(p1));
                PlayFxTrigger(null, CalculatePosition(p2));
            }
        }, ()=>IsValid);
    }
    
    /// <summary>
    /// Here the mode matters only inside CalculatePosition: DefaultPos gives null, RowCenter zeroes
    /// x, and every other mode plays at the cell itself.
    /// </summary>
    IEventTrigger<PiecePosition> OnePositionTrigger() {
        return new ConditionalEventListener<PiecePosition>((pos) => {
            PlayFxTrigger(null, CalculatePosition(pos));
        }, () => IsValid);
    }
    
    /// <summary>
    /// Items with no target positions ignore the positioning mode entirely.
    /// </summary>
    IEventTrigger DirectUseTrigger() {
        return new ConditionalEventListener(() => {
            PlayFxTrigger(null, null);
        }, () => IsValid);
    }
    
    /// <summary>
    /// Works like the two-position case over any number of positions. Position1 and Position2 need
    /// at least one or two entries and otherwise play nothing. An empty list under MedianPosition
    /// plays at Vector3.zero. The fallback plays once per entry, so an empty list plays nothing.
    /// </summary>
    IEventTrigger<List<PiecePosition>> ListPositionTrigger() {
        return new ConditionalEventListener<List<PiecePosition>>((list) => {
            if (_positioning == EPositionSystem.MedianPosition) {
                PlayFxTrigger(null, CalculatePositionMedian(list));
            } else if (_positioning == EPositionSystem.Position1) {
                if (list.Count > 0) {
                    PlayFxTrigger(null, CalculatePosition(list[0]));
                }
            } else if (_positioning == EPositionSystem.Position2) {
                if (list.Count > 1) {
                    PlayFxTrigger(null, CalculatePosition(list[1]));
                }
            } else if (_positioning == EPositionSystem.DefaultPos) {
                PlayFxTrigger(null, null);
            } else {
                for (int i = 0; i < list.Count; i++) {
                    PlayFxTrigger(null, CalculatePosition(list[i]));
                }
            }
        }, () => IsValid);
    }
    
    public void Disable() {
        _isValid = false;
    }

    /// <summary>
    /// Each call builds and registers a new listener. The four life potion sizes all subscribe to
    /// the same LifePotionItem, and the four energy sizes to EnergyPotionItem, so those choices
    /// register the same way. The trigger shape must match the item's event: two positions for
    /// Teleporter and Replecement, a list through OnUsePositions for MassRage, Chaos and
    /// LaserSweep, and none for the time machines.
    /// </summary>
    public void Start() {
        _isValid = true;
        switch (_event) {
            case EItemUseEvent.MinorLifePotion:
                ItemFactory.LifePotionItem.OnUse.Register(OnePositionTrigger());
                break;
            case EItemUseEvent.SmallLifePotion:
                ItemFactory.LifePotionItem.OnUse.Register(OnePositionTrigger());
                break;
            case EItemUseEvent.MajorLifePotion:
                ItemFactory.LifePotionItem.OnUse.Register(OnePositionTrigger());
                break;
            case EItemUseEvent.FullLifePotion:
                ItemFactory.LifePotionItem.OnUse.Register(OnePositionTrigger());
                break;
            case EItemUseEvent.MinorEnergyPotion:
                ItemFactory.EnergyPotionItem.OnUse.Register(OnePositionTrigger());
                break;
            case EItemUseEvent.SmallEnergyPotion:
                ItemFactory.EnergyPotionItem.OnUse.Register(OnePositionTrigger());
                break;
            case EItemUseEvent.MajorEnergyPotion:
                ItemFactory.EnergyPotionItem.OnUse.Register(OnePositionTrigger());
                break;
            case EItemUseEvent.FullEnergyPotion:
                ItemFactory.EnergyPotionItem.OnUse.Register(OnePositionTrigger());
                break;
            case EItemUseEvent.MinorRejuvenation:
                ItemFactory.MinorRejuvenationItem.OnUse.Register(OnePositionTrigger());
                break;
            case EItemUseEvent.Rejuvenation:
                ItemFactory.RejuvenationItem.OnUse.Register(OnePositionTrigger());
                break;
            case EItemUseEvent.Armor:
                ItemFactory.ArmorItem.OnUse.Register(OnePositionTrigger());
                break;
            case EItemUseEvent.HeavyArmor:
                ItemFactory.HeavyArmorItem.OnUse.Register(OnePositionTrigger());
                break;
            case EItemUseEvent.Salt:
                ItemFactory.SaltItem.OnUse.Register(OnePositionTrigger());
                break;
            case EItemUseEvent.VibroAxe:
                ItemFactory.VibroAxeItem.OnUse.Register(OnePositionTrigger());
                break;
            case EItemUseEvent.Teleporter:
                ItemFactory.TeleporterItem.OnUse.Register(DualPositionTrigger());
                break;
            case EItemUseEvent.Replecement:
                ItemFactory.ReplecementItem.OnUse.Register(DualPositionTrigger());
                break;
            case EItemUseEvent.OrbitalStrike:
                ItemFactory.OrbitalStrikeItem.OnUse.Register(OnePositionTrigger());
                break;
            case EItemUseEvent.IceRifle:
                ItemFactory.IceRifleItem.OnUse.Register(OnePositionTrigger());
                break;
            case EItemUseEvent.Rage:
                ItemFactory.RageItem.OnUse.Register(OnePositionTrigger());
                break;
            case EItemUseEvent.MassRage:
                ItemFactory.MassRageItem.OnUsePositions.Register(ListPositionTrigger());
                break;
            case EItemUseEvent.Chaos:
                ItemFactory.ChaosItem.OnUsePositions.Register(ListPositionTrigger());
                break;
            case EItemUseEvent.LaserSweep:
                ItemFactory.LaserSweepItem.OnUsePositions.Register(ListPositionTrigger());
                break;
            case EItemUseEvent.TimeMachineFoward:
                ItemFactory.TimeMachineFowardItem.OnUse.Register(DirectUseTrigger());
                break;
            case EItemUseEvent.TimeMachineSlow:
                ItemFactory.TimeMachineSlowItem.OnUse.Register(DirectUseTrigger());
                break;
        }
    }
    
    /// <summary>
    /// Chosen through the serialized _event field. Unity stores enum fields by integer value, so
    /// inserting or reordering members changes which item existing data refers to.
    /// </summary>
    enum EItemUseEvent {
        MinorLifePotion,
        SmallLifePotion,
        MajorLifePotion,
        FullLifePotion,
        MinorEnergyPotion,
        SmallEnergyPotion,
        MajorEnergyPotion,
        FullEnergyPotion,
        MinorRejuvenation,
        Rejuvenation,
        Armor,
        HeavyArmor,
        Salt,
        VibroAxe,
        Teleporter,
        Replecement,
        OrbitalStrike,
        IceRifle,
        Rage,
        MassRage,
        Chaos,
        LaserSweep,
        TimeMachineFoward,
        TimeMachineSlow,
    }

    /// <summary>
    /// The same integer storage applies to _positioning.
    /// </summary>
    enum EPositionSystem {
        EachTargetPosition,
        DefaultPos,
        MedianPosition,
        RowCenter,
        Position1,
        Position2,
    }
}
