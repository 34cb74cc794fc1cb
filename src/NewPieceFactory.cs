/*
 * Builds a board from a level layout by generating a full type map once and then serving pieces
 * from it. On the first CreatePiece call, or on an explicit Generate, each cell gets a type drawn
 * from the layout's slot balance, and types whose count reaches the layout's cap are passed to
 * later draws in limitReached. Listeners on OnGeneration receive the finished map, and Generation
 * lets the map be copied out or replaced, so a stored map can be served instead of a new one.
 */
using System.Collections.Generic;

public class NewPieceFactory : BasePieceFactory
{
    private Dictionary<PiecePosition, PieceUtils.EType> _generation;
    private readonly EventSlot<Dictionary<PiecePosition, PieceUtils.EType>> _onGeneration = new EventSlot<Dictionary<PiecePosition, PieceUtils.EType>>();
    private ILevelLayout _layout;

    public NewPieceFactory(ILevelLayout layout)
    {
        _layout = layout;
    }

    public override IPiece CreatePiece( PiecePosition pos, ILogicBoard board )
    {
        // The map is built on first use and then reused for every later position, until Generate
        // runs again or Generation is set.
        if (_generation == null)
        {
            Generate( board );
        }

        PieceUtils.EType pieceType;
        if (_generation.TryGetValue(pos, out pieceType))
        {
            return CreatePiece( pieceType, pos, board );
        }
        else
        {
            // Positions missing from the map, such as ones beyond the columns and rows used to
            // build it, become empty pieces.
            return CreateEmptyPiece( pos, board );
        }
    }

    /// <summary>
    /// Stage is fixed at 0 and assignments are discarded.
    /// </summary>
    public override int Stage
    {
        get { return 0; }
        set { }
    }

    public IEventRegister<Dictionary<PiecePosition, PieceUtils.EType>> OnGeneration
    {
        get { return _onGeneration; }
    }

    public Dictionary<PiecePosition, PieceUtils.EType> Generation
    {
        // Both directions copy, so callers never share the internal map. The getter throws if no
        // map exists yet, because the Dictionary copy constructor rejects null.
        get { return new Dictionary<PiecePosition, PieceUtils.EType>( _generation ); }
        set { _generation = new Dictionary<PiecePosition, PieceUtils.EType>( value ); }
    }

    public override void Generate( ILogicBoard board )
    {
        Generate( board.Columns, board.Rows );
    }

    private void Generate( int columns, int rows )
    {
        // Each run starts a fresh map and fresh counts, replacing any earlier generation.
        _generation = new Dictionary<PiecePosition, PieceUtils.EType>();

        Dictionary<PieceUtils.EType, int> set = new Dictionary<PieceUtils.EType, int>();
        HashSet<PieceUtils.EType> limitReached = new HashSet<PieceUtils.EType>();

        // Columns run outer and rows inner, so cells in earlier columns use up the caps first.
        for ( int c = 0; c < columns; c++ )
        {
            for ( int r = 0; r < rows; r++ )
            {
                PiecePosition pos = new PiecePosition( c, r );
                ISlotBalance balance = _layout.Balance( pos );
                PieceUtils.EType pieceType = balance.Random( limitReached );
                if ( set.ContainsKey( pieceType ) )
                {
                    set[ pieceType ]++;
                }
                else
                {
                    set[ pieceType ] = 1;
                }
                // For example, with a cap of 2 the second placement of a type adds it to
                // limitReached, and later draws receive it as exhausted. A cap of 1 or less marks
                // the type on its first placement.
                if ( set[ pieceType ] >= _layout.Cap( pieceType ) )
                {
                    limitReached.Add( pieceType );
                }
                _generation[ pos ] = pieceType;
            }
        }
        // Listeners get the live map, not a copy.
        _onGeneration.Trigger( _generation );
    }
}
