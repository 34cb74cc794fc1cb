/*
 * Turns a piece type code into a logic piece for one board position. NewPiece holds the central
 * switch: each listed monster, trap, chest, door, lever and party code maps to a constructor or a
 * party builder, and any code it does not list, or a case that breaks out, ends in an empty piece.
 * The protected CreatePiece wraps it for VIP codes: it swaps in the monster type stored for that
 * VIP slot in the current level and attaches a VipMonster component to the result. Subclasses
 * supply the position-based CreatePiece and Stage, and Generate is a hook that does nothing here.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Abstract, so subclasses decide which type goes at each position through CreatePiece(pos, board),
/// usually by calling the protected CreatePiece with a type code.
/// </summary>
public abstract class BasePieceFactory : IOldPieceFactory, INewPieceFactory
{
    public abstract IPiece CreatePiece( PiecePosition pos, ILogicBoard board );
    public abstract int Stage { get; set; }

    protected BasePieceFactory(){}

    /// <summary>
    /// Static so that NewPiece, which has no factory instance, can use it as its fallback.
    /// </summary>
    public static IPiece EmptyPiece( PiecePosition pos, ILogicBoard board )
    {
        return new CLogicEmptyPiece( pos, board );
    }

    /// <summary>
    /// Instance wrapper over EmptyPiece that adds nothing.
    /// </summary>
    public IPiece CreateEmptyPiece( PiecePosition pos, ILogicBoard board )
    {
        return EmptyPiece( pos, board );
    }

    /// <summary>
    /// Works like NewPiece, except that VIP codes are first resolved through the level's VIP
    /// definitions, and the piece then carries a VipMonster whose ID is the code's position in
    /// PieceUtils.Vips.
    /// </summary>
    protected IPiece CreatePiece( PieceUtils.EType pieceType, PiecePosition pos, ILogicBoard board )
    {
        VipMonster vip = null;
        var vips = PieceUtils.Vips;
        if ( vips.Contains( pieceType ) )
        {
            int index = vips.IndexOf( pieceType );
            // Contains has already succeeded, so this index is expected to be in range. The check
            // guards only the creation of the component; the type lookup below runs either way.
            if ( index >= 0 && index < vips.Count )
            {
                vip = new VipMonster( index );
            }
            // The VIP code is replaced by a real monster type. With no level set, or an index
            // beyond the level's VIP list, GetMonsterType returns EMPTY, which the switch does not
            // list, so the result is an empty piece.
            pieceType = VipMonsterManager.GetMonsterType( index );
        }

        IPiece piece = DemandNewPiece( pieceType, pos, board );
        // VipMonster accepts only LogicBaseEnemy pieces through IsCompatible, and the result of
        // Add is not checked here.
        if ( vip != null )
        {
            piece.Components.Add( vip );
        }
        return piece;
    }

    /// <summary>
    /// Instance form of NewPiece with no VIP handling.
    /// </summary>
    public IPiece DemandNewPiece( PieceUtils.EType pieceType, PiecePosition pos, ILogicBoard board )
    {
        return NewPiece( pieceType, pos, board );
    }

    /// <summary>
    /// Static and driven only by the type code, the position and the board. For player codes,
    /// though, the result also depends on PartyManager.Party and on the board's Requirements at
    /// call time.
    /// </summary>
    public static IPiece NewPiece( PieceUtils.EType pieceType, PiecePosition pos, ILogicBoard board )
    {
        switch ( pieceType )
        {
            case PieceUtils.EType.MUTANT_SNAIL:
                return new LogicMeleeSnailPiece( pos, board );
            case PieceUtils.EType.VULCAN_SNAIL:
                return new LogicVulcanPiece( pos, board );
            case PieceUtils.EType.WOODEN_TRAP_EAST:
                return LogicWoodenTrapPiece.East( pos, board );
            case PieceUtils.EType.WOODEN_TRAP_WEST:
                // Wooden trap should NOT appear on position X = 2
                if ( pos.X != 2 ) return LogicWoodenTrapPiece.West( pos, board );
                // At X = 2 this case breaks instead of returning, so the slot gets the empty piece
                // from the end of the method, not a west-facing trap.
                break;
            case PieceUtils.EType.WOODEN_TRAP_NORTH:
                return LogicWoodenTrapPiece.North( pos, board );
            case PieceUtils.EType.WOODEN_TRAP_SOUTH:
                return LogicWoodenTrapPiece.South( pos, board );
            case PieceUtils.EType.MUTANT_SNAIL_ARMORED:
                return new LogicMeleeSnailArmoredPiece( pos, board );
            case PieceUtils.EType.VULCAN_SNAIL_ARMORED:
                return new LogicVulcanArmoredPiece( pos, board );
            case PieceUtils.EType.PUTRID:
                return new LogicPutridPiece( pos, board );
            case PieceUtils.EType.TREASURE_SNAIL:
                return new LogicTreasureSnailPiece( pos, board );
            case PieceUtils.EType.TEMPLE_SNAIL:
                return new LogicTempleSnailPiece( pos, board );
            case PieceUtils.EType.MOON_SNAIL:
                return new LogicMoonSnailPiece( pos, board );
            case PieceUtils.EType.SPIDER:
                return new LogicSpiderPiece( pos, board );
            case PieceUtils.EType.TOXIC_SPIDER:
                return new LogicToxicSpiderPiece( pos, board );
            case PieceUtils.EType.TEMPLE_SNAIL_ARMORED:
                return new LogicArmoredTempleSnailPiece( pos, board );
            case PieceUtils.EType.MOON_SNAIL_ARMORED:
                return new LogicArmoredMoonSnailPiece( pos, board );
            case PieceUtils.EType.ROGUE_SNAIL:
                return new LogicRogueSnailPiece( pos, board );
            case PieceUtils.EType.STONE_TRAP_EAST:
                return LogicStoneTrapPiece.East( pos, board );
            case PieceUtils.EType.STONE_TRAP_WEST:
                // Stone trap should NOT appear at position X = 2
                if ( pos.X != 2 ) return LogicStoneTrapPiece.West( pos, board );
                // Same X = 2 rule as the west wooden trap: the break leads to an empty piece.
                break;
            case PieceUtils.EType.STONE_TRAP_NORTH:
                return LogicStoneTrapPiece.North( pos, board );
            case PieceUtils.EType.STONE_TRAP_SOUTH:
                return LogicStoneTrapPiece.South( pos, board );
            case PieceUtils.EType.SPIKE_TRAP:
                // The spike trap is a holder piece that reports itself as empty. Its effect comes
                // from CLogicHoldStatusPiece.AddStatus, which registers the position with the
                // board's status.
                return new CLogicHoldStatusPiece( pos, board, EStatusPieceType.SPIKE_TRAP );
            case PieceUtils.EType.CURSED_CHEST:
                return new LogicCursedChestPiece( pos, board );
            case PieceUtils.EType.EVIL_SNAIL:
                return new LogicEvilSnailPiece( pos, board );
            case PieceUtils.EType.LAVA_SNAIL:
                return new LogicLavaSnailPiece( pos, board );
            case PieceUtils.EType.FAT_SNAIL:
                return new LogicFatSnailPiece( pos, board );
            case PieceUtils.EType.EVIL_SNAIL_ARMORED:
                return new LogicArmoredEvilSnailPiece( pos, board );
            case PieceUtils.EType.LAVA_SNAIL_ARMORED:
                return new LogicArmoredLavaSnailPiece( pos, board );
            case PieceUtils.EType.FIRE_TRAP_EAST:
                return LogicFireTrapPiece.East( pos, board );
            case PieceUtils.EType.FIRE_TRAP_WEST:
                // Fire trap should NOT appear at position X = 2
                if ( pos.X != 2 ) return LogicFireTrapPiece.West( pos, board );
                // Same X = 2 rule: a west fire trap there becomes an empty piece.
                break;
            case PieceUtils.EType.FIRE_TRAP_NORTH:
                return LogicFireTrapPiece.North( pos, board );
            case PieceUtils.EType.FIRE_TRAP_SOUTH:
                return LogicFireTrapPiece.South( pos, board );
            case PieceUtils.EType.BEAST:
                return new LogicBeastSnailPiece( pos, board );

            case PieceUtils.EType.PIRATE_MELEE:
                return new LogicPirateMeleeSnailPiece( pos, board );
            case PieceUtils.EType.PIRATE_VULCAN:
                return new LogicPirateVulcanPiece( pos, board );
            case PieceUtils.EType.PIRATE_PUTRID:
                return new LogicPiratePutridPiece( pos, board );
            case PieceUtils.EType.PIRATE_AMBASSADOR:
                return new LogicPirateAmbassadorPiece( pos, board );
            case PieceUtils.EType.GOLD_FLOWER:
                return new LogicGoldFlowerPiece( pos, board );
            case PieceUtils.EType.GOLD_BUSH:
                return new LogicGoldBushPiece( pos, board );

                // Chests
            case PieceUtils.EType.DEPRECATED_EMPTY_CHEST:
            case PieceUtils.EType.CHEST_HEALTH:
            case PieceUtils.EType.CHEST_MANA:
            case PieceUtils.EType.CHEST0:
            case PieceUtils.EType.CHEST1:
            case PieceUtils.EType.CHEST2:
            case PieceUtils.EType.CHEST3:
            case PieceUtils.EType.CHEST4:
            case PieceUtils.EType.CHEST5:
            case PieceUtils.EType.CHEST6:
            case PieceUtils.EType.CHEST7:
            case PieceUtils.EType.CHEST8:
            case PieceUtils.EType.CHEST9:
                // All chest codes share one class. The chest's index is the code's position in
                // PieceUtils.Chests, so reordering that list changes which chest a code produces.
                return new CLogicChestPiece( pos, board, PieceUtils.Chests.IndexOf( pieceType ) );
            // Players
            case PieceUtils.EType.DUMMY:
                return new LogicDummyPiece( pos, board );
            case PieceUtils.EType.AMBASSADOR:
                return new LogicAmbassadorPiece( pos, board );
            case PieceUtils.EType.SHOOTER:
                return PartyManager.Party.BuildDefaultShooter( pos, board );
            case PieceUtils.EType.SNEAKY:
                return PartyManager.Party.BuildDefaultSneaky( pos, board );
            case PieceUtils.EType.TANK:
                return PartyManager.Party.BuildDefaultTank( pos, board );
            case PieceUtils.EType.SNIPER:
                return PartyManager.Party.BuildDefaultSniper( pos, board );
            case PieceUtils.EType.MECHANIC:
                return PartyManager.Party.BuildDefaultMechanic( pos, board );
            case PieceUtils.EType.BERZERKER:
                return PartyManager.Party.BuildDefaultBerzerker( pos, board );
            case PieceUtils.EType.SLOT0:
                // SLOT codes address party slots 0 to 4 directly.
                return PartyManager.Party.BuildViking( 0, pos, board );
            case PieceUtils.EType.SLOT1:
                return PartyManager.Party.BuildViking( 1, pos, board );
            case PieceUtils.EType.SLOT2:
                return PartyManager.Party.BuildViking( 2, pos, board );
            case PieceUtils.EType.SLOT3:
                return PartyManager.Party.BuildViking( 3, pos, board );
            case PieceUtils.EType.SLOT4:
                return PartyManager.Party.BuildViking( 4, pos, board );
            // Required vikings
            case PieceUtils.EType.REQUIREMENT0:
            case PieceUtils.EType.REQUIREMENT1:
            case PieceUtils.EType.REQUIREMENT2:
            case PieceUtils.EType.REQUIREMENT3:
            case PieceUtils.EType.REQUIREMENT4:
            {
                // A requirement code picks a party member through the level's requirements. The
                // code's offset from REQUIREMENT0 selects which required entry is wanted, and
                // GetRequired maps that entry to a party slot.
                List<LevelRequirement> requirements = board.Requirements;

                PartyRequirementsReader requirementsReader = new PartyRequirementsReader( PartyManager.Party, requirements );
                int requiredSlot = requirementsReader.GetRequired( (int)pieceType - (int)PieceUtils.EType.REQUIREMENT0 );
                // Only slots 0 to 4 are built, the same range as SLOT0 to SLOT4. Any other answer
                // logs an error and breaks to the empty-piece fallback.
                if ( requiredSlot >= 0 && requiredSlot < 5 )
                {
                    return PartyManager.Party.BuildViking( requiredSlot, pos, board );
                }
                else
                {
                    Debug.LogError( "Cannot find " + pieceType + " at this level" );
                }
                break;
            }
            case PieceUtils.EType.NO_REQUIREMENT0:
            case PieceUtils.EType.NO_REQUIREMENT1:
            case PieceUtils.EType.NO_REQUIREMENT2:
            case PieceUtils.EType.NO_REQUIREMENT3:
            case PieceUtils.EType.NO_REQUIREMENT4:
            {
                List<LevelRequirement> requirements = board.Requirements;

                PartyRequirementsReader requirementsReader = new PartyRequirementsReader( PartyManager.Party, requirements );
                // Mirror of the requirement case: the offset from NO_REQUIREMENT0 asks
                // GetNotRequired for a party member the level does not require. An out-of-range
                // answer again logs and falls back to an empty piece.
                int notRequiredSlot = requirementsReader.GetNotRequired( (int)pieceType - (int)PieceUtils.EType.NO_REQUIREMENT0 );
                if ( notRequiredSlot >= 0 && notRequiredSlot < 5 )
                {
                    return PartyManager.Party.BuildViking( notRequiredSlot, pos, board );
                }
                else
                {
                    Debug.LogError( "Cannot find " + pieceType + " at this level" );
                }
                break;
            }

            // Doors
            case PieceUtils.EType.DOOR0:
            case PieceUtils.EType.DOOR1:
            case PieceUtils.EType.DOOR2:
            case PieceUtils.EType.DOOR3:
            case PieceUtils.EType.DOOR4:
            case PieceUtils.EType.DOOR5:
            case PieceUtils.EType.DOOR6:
            case PieceUtils.EType.DOOR7:
            case PieceUtils.EType.DOOR8:
            case PieceUtils.EType.DOOR9:
                // Subtracting DOOR0 gives the member's integer offset, which becomes the door's
                // id. The id follows the enum's numbering, so reordering these members changes
                // door ids.
                return new LogicDoorPiece( pieceType - PieceUtils.EType.DOOR0, pos, board );
            // Levers
            case PieceUtils.EType.LEVER0:
            case PieceUtils.EType.LEVER1:
            case PieceUtils.EType.LEVER2:
            case PieceUtils.EType.LEVER3:
            case PieceUtils.EType.LEVER4:
            case PieceUtils.EType.LEVER5:
            case PieceUtils.EType.LEVER6:
            case PieceUtils.EType.LEVER7:
            case PieceUtils.EType.LEVER8:
            case PieceUtils.EType.LEVER9:
                // Lever ids use the same offset scheme, counted from LEVER0.
                return new LogicLeverPiece( pieceType - PieceUtils.EType.LEVER0, pos, board );

            case PieceUtils.EType.HIT_TEST_PIECE:
                // Test target that adds up the damage it receives.
                return new TestHitLogicPiece( pos, board );
        }
        // Fallback for every type the switch does not list, and for cases that break out, such as
        // a west trap at X = 2 or a requirement that resolves to no valid slot.
        return EmptyPiece( pos, board );
    }

    /// <summary>
    /// The boss is always the beast, built straight through NewPiece and so with no VIP handling.
    /// </summary>
    public IPiece CreateBoss( PiecePosition pos, ILogicBoard board )
    {
        return NewPiece( PieceUtils.EType.BEAST, pos, board );
    }

    /// <summary>
    /// No-op hook. NewPieceFactory overrides it to build its whole type map ahead of time.
    /// </summary>
    public virtual void Generate( ILogicBoard board )
    {

    }
}
