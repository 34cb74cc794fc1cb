/*
 * Tags an enemy as a VIP by its index in the level's VIP list, and resolves that index to a view
 * and a monster type. VipMonsterManager reads static level data set by SetData, so lookups made
 * before SetData return null or EMPTY.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Attaches only to LogicBaseEnemy pieces. Connecting and disconnecting do nothing, so the
/// component serves purely as a tag carrying its ID.
/// </summary>
public class VipMonster : PieceComponent<LogicBaseEnemy> {

    private int _id;

	public VipMonster( int id ) {
	    _id = id;
	}

    public int ID
    {
        get { return _id; }
    }

    protected override void ExecuteConnection( LogicBaseEnemy p )
    {
        
    }

    protected override void ExecuteDisconnection( LogicBaseEnemy p )
    {
        
    }
}

public class VipMonsterManager
{
    /// <summary>
    /// Shared by every lookup and replaced whole by SetData.
    /// </summary>
    private static ILevel _level;

    internal static GameObject GetView( int id )
    {
        Debug.Log("Get view " + id);
        if ( _level == null ) return null;
        List<VipMonsterDefinition> definitions = _level.Vips;
        // An out-of-range id gives null instead of throwing.
        if ( id >= 0 && id < definitions.Count )
        {
            return definitions[ id ].MonsterView;
        }
        return null;
    }

    internal static PieceUtils.EType GetMonsterType( int id )
    {
        Debug.Log("Get type " + id);
        if ( _level == null ) return PieceUtils.EType.EMPTY;
        List<VipMonsterDefinition> definitions = _level.Vips;
        if ( id < 0 || id >= definitions.Count )
        {
            return PieceUtils.EType.EMPTY;
        }
        return definitions[ id ].MonsterType;
    }

    internal static void SetData( ILevel level )
    {
        _level = level;
    }
}
