/*
 * Maps board pieces to and from the EType catalogue. Interpret reads a type from level text, and
 * ToEnum classifies a live logic piece. The static lists group types, and K_PIECES_TYPES maps
 * category names to member types. ToEnum first tests the piece families whose type is derived from
 * a class, direction, index or id, and only then looks up the exact runtime class in s_types.
 */
using System;
using System.Collections.Generic;

public static class PieceUtils
{
	/// <summary>
	/// ToEnum does arithmetic on the trap, door and lever runs, so inserting or reordering members
	/// inside them changes its results. Interpret also accepts numbers, so any reordering changes
	/// what numeric text means.
	/// </summary>
	public enum EType
	{
		/// <summary>
		/// EMPTY is 0, the enum's default value and ToEnum's fallback.
		/// </summary>
		EMPTY,

		MUTANT_SNAIL,
		MUTANT_SNAIL_ARMORED,
		VULCAN_SNAIL,
		VULCAN_SNAIL_ARMORED,
		PUTRID,
		TREASURE_SNAIL,
		TEMPLE_SNAIL,
		TEMPLE_SNAIL_ARMORED,
		MOON_SNAIL,
		MOON_SNAIL_ARMORED,
		SPIDER,
		TOXIC_SPIDER,
		ROGUE_SNAIL,
		EVIL_SNAIL,
		EVIL_SNAIL_ARMORED,
		LAVA_SNAIL,
		LAVA_SNAIL_ARMORED,
		FAT_SNAIL,
		BEAST,
		PIRATE_MELEE,
		PIRATE_VULCAN,
		PIRATE_PUTRID,
		PIRATE_AMBASSADOR,

		// Each trap kind follows the EDirection order, so the direction is an offset from NORTH.
		WOODEN_TRAP_NORTH,
		WOODEN_TRAP_SOUTH,
		WOODEN_TRAP_WEST,
		WOODEN_TRAP_EAST,
		STONE_TRAP_NORTH,
		STONE_TRAP_SOUTH,
		STONE_TRAP_WEST,
		STONE_TRAP_EAST,
		FIRE_TRAP_NORTH,
		FIRE_TRAP_SOUTH,
		FIRE_TRAP_WEST,
		FIRE_TRAP_EAST,
		SPIKE_TRAP,

		CURSED_CHEST,
		DEPRECATED_EMPTY_CHEST,
		CHEST_HEALTH,
		CHEST_MANA,
		CHEST0,
		CHEST1,
		CHEST2,
		CHEST3,
		CHEST4,
		CHEST5,
		CHEST6,
		CHEST7,
		CHEST8,
		CHEST9,

		GOLD_FLOWER,
		GOLD_BUSH,

		DUMMY,
		AMBASSADOR,
		SHOOTER,
		SNEAKY,
		TANK,
		SNIPER,
		MECHANIC,
		BERZERKER,
		SLOT0,
		SLOT1,
		SLOT2,
		SLOT3,
		SLOT4,
		REQUIREMENT0,
		REQUIREMENT1,
		REQUIREMENT2,
		REQUIREMENT3,
		REQUIREMENT4,
		NO_REQUIREMENT0,
		NO_REQUIREMENT1,
		NO_REQUIREMENT2,
		NO_REQUIREMENT3,
		NO_REQUIREMENT4,

		/// <summary>
		/// ToEnum adds a door's Id to DOOR0, so Ids 0 to 9 land in this run; for example, Id 3
		/// gives DOOR3.
		/// </summary>
		DOOR0,
		DOOR1,
		DOOR2,
		DOOR3,
		DOOR4,
		DOOR5,
		DOOR6,
		DOOR7,
		DOOR8,
		DOOR9,
		/// <summary>
		/// Levers work the same way: LEVER0 plus the Id, so Id 9 gives LEVER9.
		/// </summary>
		LEVER0,
		LEVER1,
		LEVER2,
		LEVER3,
		LEVER4,
		LEVER5,
		LEVER6,
		LEVER7,
		LEVER8,
		LEVER9,

		HIT_TEST_PIECE,
		VIP0, VIP1, VIP2,
	}

	/// <summary>
	/// ToEnum indexes this list with a chest's Index, so its order matters. Index 0 is
	/// DEPRECATED_EMPTY_CHEST, Index 3 is CHEST0, and an Index outside 0 to 12 throws. CURSED_CHEST
	/// is not here; it is grouped under MONSTERS.
	/// </summary>
	public static readonly List<EType> Chests = new List<EType>
	{
		EType.DEPRECATED_EMPTY_CHEST, EType.CHEST_HEALTH, EType.CHEST_MANA,
		EType.CHEST0, EType.CHEST1, EType.CHEST2, EType.CHEST3, EType.CHEST4,
		EType.CHEST5, EType.CHEST6, EType.CHEST7, EType.CHEST8, EType.CHEST9,
	};

	// A VIP placeholder's index here is the id of the level's VIP definition it stands for.
	public static readonly List<EType> Vips = new List<EType> { EType.VIP0, EType.VIP1, EType.VIP2 };

	public static readonly List<EType> K_VIKINGS = new List<EType>
	{
		EType.SHOOTER, EType.SNEAKY, EType.TANK, EType.SNIPER, EType.MECHANIC, EType.BERZERKER,
	};

	/// <summary>
	/// Not every member belongs to a category: EMPTY and the SLOT, REQUIREMENT, NO_REQUIREMENT and
	/// VIP runs are in none. "CHESTS" and "VIKINGS" share the list objects above.
	/// </summary>
	public static readonly Dictionary<string, List<EType>> K_PIECES_TYPES = new Dictionary<string, List<EType>>
	{
		{ "MONSTERS", new List<EType>
			{
				EType.MUTANT_SNAIL, EType.MUTANT_SNAIL_ARMORED, EType.VULCAN_SNAIL, EType.VULCAN_SNAIL_ARMORED,
				EType.PUTRID, EType.TREASURE_SNAIL, EType.TEMPLE_SNAIL, EType.TEMPLE_SNAIL_ARMORED,
				EType.MOON_SNAIL, EType.MOON_SNAIL_ARMORED, EType.SPIDER, EType.TOXIC_SPIDER,
				EType.ROGUE_SNAIL, EType.EVIL_SNAIL, EType.EVIL_SNAIL_ARMORED, EType.LAVA_SNAIL,
				EType.LAVA_SNAIL_ARMORED, EType.FAT_SNAIL, EType.CURSED_CHEST, EType.BEAST,
				EType.PIRATE_MELEE, EType.PIRATE_VULCAN, EType.PIRATE_PUTRID, EType.PIRATE_AMBASSADOR,
			}
		},
		{ "TRAPS", new List<EType>
			{
				EType.WOODEN_TRAP_NORTH, EType.WOODEN_TRAP_SOUTH, EType.WOODEN_TRAP_WEST, EType.WOODEN_TRAP_EAST,
				EType.STONE_TRAP_NORTH, EType.STONE_TRAP_SOUTH, EType.STONE_TRAP_WEST, EType.STONE_TRAP_EAST,
				EType.FIRE_TRAP_NORTH, EType.FIRE_TRAP_SOUTH, EType.FIRE_TRAP_WEST, EType.FIRE_TRAP_EAST,
				EType.SPIKE_TRAP,
			}
		},
		{ "CHESTS", Chests },
		{ "GOLD", new List<EType> { EType.GOLD_FLOWER, EType.GOLD_BUSH } },
		{ "VIKINGS", K_VIKINGS },
		{ "DOORS", new List<EType>
			{
				EType.DOOR0, EType.DOOR1, EType.DOOR2, EType.DOOR3, EType.DOOR4,
				EType.DOOR5, EType.DOOR6, EType.DOOR7, EType.DOOR8, EType.DOOR9,
			}
		},
		{ "LEVERS", new List<EType>
			{
				EType.LEVER0, EType.LEVER1, EType.LEVER2, EType.LEVER3, EType.LEVER4,
				EType.LEVER5, EType.LEVER6, EType.LEVER7, EType.LEVER8, EType.LEVER9,
			}
		},
		{ "OTHERS", new List<EType> { EType.DUMMY, EType.AMBASSADOR, EType.HIT_TEST_PIECE } },
	};

	/// <summary>
	/// Keys are exact runtime types, since ToEnum looks up piece.GetType(), so a subclass not
	/// listed here maps to EMPTY. Vikings, directional traps, chests, doors and levers are not here
	/// because ToEnum handles them before this lookup.
	/// </summary>
	static readonly Dictionary<Type, EType> s_types = new Dictionary<Type, EType>
	{
		{ typeof(CLogicEmptyPiece), EType.EMPTY },
		{ typeof(LogicMeleeSnailPiece), EType.MUTANT_SNAIL },
		{ typeof(LogicMeleeSnailArmoredPiece), EType.MUTANT_SNAIL_ARMORED },
		{ typeof(LogicVulcanPiece), EType.VULCAN_SNAIL },
		{ typeof(LogicVulcanArmoredPiece), EType.VULCAN_SNAIL_ARMORED },
		{ typeof(LogicPutridPiece), EType.PUTRID },
		{ typeof(LogicTreasureSnailPiece), EType.TREASURE_SNAIL },
		{ typeof(LogicTempleSnailPiece), EType.TEMPLE_SNAIL },
		{ typeof(LogicArmoredTempleSnailPiece), EType.TEMPLE_SNAIL_ARMORED },
		{ typeof(LogicMoonSnailPiece), EType.MOON_SNAIL },
		{ typeof(LogicArmoredMoonSnailPiece), EType.MOON_SNAIL_ARMORED },
		{ typeof(LogicSpiderPiece), EType.SPIDER },
		{ typeof(LogicToxicSpiderPiece), EType.TOXIC_SPIDER },
		{ typeof(LogicRogueSnailPiece), EType.ROGUE_SNAIL },
		{ typeof(LogicEvilSnailPiece), EType.EVIL_SNAIL },
		{ typeof(LogicArmoredEvilSnailPiece), EType.EVIL_SNAIL_ARMORED },
		{ typeof(LogicLavaSnailPiece), EType.LAVA_SNAIL },
		{ typeof(LogicArmoredLavaSnailPiece), EType.LAVA_SNAIL_ARMORED },
		{ typeof(LogicFatSnailPiece), EType.FAT_SNAIL },
		{ typeof(LogicBeastSnailPiece), EType.BEAST },
		{ typeof(LogicPirateMeleeSnailPiece), EType.PIRATE_MELEE },
		{ typeof(LogicPirateVulcanPiece), EType.PIRATE_VULCAN },
		{ typeof(LogicPiratePutridPiece), EType.PIRATE_PUTRID },
		{ typeof(LogicPirateAmbassadorPiece), EType.PIRATE_AMBASSADOR },
		{ typeof(CLogicHoldStatusPiece), EType.SPIKE_TRAP },
		{ typeof(LogicCursedChestPiece), EType.CURSED_CHEST },
		{ typeof(LogicGoldFlowerPiece), EType.GOLD_FLOWER },
		{ typeof(LogicGoldBushPiece), EType.GOLD_BUSH },
		{ typeof(LogicDummyPiece), EType.DUMMY },
		{ typeof(LogicAmbassadorPiece), EType.AMBASSADOR },
		{ typeof(TestHitLogicPiece), EType.HIT_TEST_PIECE },
	};

	// "-" is an empty cell; otherwise an EType name in any case, or its number; anything else gives null.
	public static EType? Interpret(string text)
	{
		// This is checked before parsing because "-" is not an enum name.
		if (text == "-")
		{
			return EType.EMPTY;
		}
		EType type;
		// TryParse also accepts numeric text such as "999", which names no member, so IsDefined
		// rejects it; "3" passes and gives VULCAN_SNAIL.
		if (Enum.TryParse(text, true, out type) && Enum.IsDefined(typeof(EType), type))
		{
			return type;
		}
		return null;
	}

	public static EType ToEnum(IPiece piece)
	{
		// Vikings are classified by their class, not by their runtime type.
		var viking = piece as LogicVikingPiece;
		if (viking != null)
		{
			return VikingType(viking.Data.GetVikingClass());
		}
		var trap = piece as LogicArrowTrapPiece;
		if (trap != null)
		{
			// Fire and stone are tested first, so any other arrow trap class counts as wooden.
			var north = trap is LogicFireTrapPiece ? EType.FIRE_TRAP_NORTH
				: trap is LogicStoneTrapPiece ? EType.STONE_TRAP_NORTH : EType.WOODEN_TRAP_NORTH;
			// The direction is added as an offset; a direction value of 2 on a stone trap gives
			// STONE_TRAP_NORTH + 2, which is STONE_TRAP_WEST.
			return north + (int)trap.Direction;
		}
		var chest = piece as CLogicChestPiece;
		if (chest != null)
		{
			return Chests[chest.Index];
		}
		var door = piece as LogicDoorPiece;
		if (door != null)
		{
			return EType.DOOR0 + door.Id;
		}
		var lever = piece as LogicLeverPiece;
		if (lever != null)
		{
			return EType.LEVER0 + lever.Id;
		}
		EType type;
		// A null piece, or a runtime type missing from s_types, yields EMPTY.
		return piece != null && s_types.TryGetValue(piece.GetType(), out type) ? type : EType.EMPTY;
	}

	/// <summary>
	/// Compares the class against each special class in turn; a class matching none of them is
	/// reported as SHOOTER.
	/// </summary>
	static EType VikingType(IVikingClass vikingClass)
	{
		if (vikingClass.Equals(CVikingParty.SneakyVikingClass)) return EType.SNEAKY;
		if (vikingClass.Equals(CVikingParty.TankVikingClass)) return EType.TANK;
		if (vikingClass.Equals(CVikingParty.SniperVikingClass)) return EType.SNIPER;
		if (vikingClass.Equals(CVikingParty.MechanicVikingClass)) return EType.MECHANIC;
		if (vikingClass.Equals(CVikingParty.BerzerkerVikingClass)) return EType.BERZERKER;
		return EType.SHOOTER;
	}
}
