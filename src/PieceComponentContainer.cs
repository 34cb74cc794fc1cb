/*
 * Holds at most one component per type key for a single piece. The key is the generic argument of
 * each call, not the component's runtime type. Add stores a component and then connects it to the
 * piece; Remove drops it and then disconnects it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PieceComponentContainer : IPieceComponentContainer
{
    private readonly IPiece _piece;
    private readonly Dictionary<Type, IPieceComponent> _components = new Dictionary<Type, IPieceComponent>();

    public PieceComponentContainer( IPiece piece )
    {
        _piece = piece;
    }

    public bool Contains<T>() where T : IPieceComponent
    {
        return _components.ContainsKey( typeof( T ) );
    }

    public bool Add<T>() where T : IPieceComponent, new()
    {
        return Add<T>( new T() );
    }

    public bool Add<T>( T t ) where T : IPieceComponent
    {
        // Returns false without connecting when the key is already taken or the piece is
        // incompatible, so an existing entry is never replaced.
        if ( Contains<T>() || !t.IsCompatible( _piece ) ) return false;
        Debug.Log("Add " + typeof(T) + " to " + _piece);
        _components.Add( typeof( T ), t );
        t.Connect( _piece );
        return true;
    }

    public bool Remove<T>() where T : IPieceComponent
    {
        IPieceComponent component;
        if ( !_components.TryGetValue( typeof( T ), out component ) ) return false;
        return Remove( (T)component );
    }

    public bool Remove<T>( T t ) where T : IPieceComponent
    {
        IPieceComponent component;
        // Removes only when the stored entry equals t, so a different instance under the same key
        // stays in place.
        if ( !_components.TryGetValue( typeof( T ), out component ) || !t.Equals( component ) ) return false;
        _components.Remove( typeof( T ) );
        component.Disconnect();
        return true;
    }

    public T Get<T>() where T : IPieceComponent
    {
        IPieceComponent component;
        // On a missing key, component stays null, and the cast passes that null through for class
        // types.
        _components.TryGetValue( typeof( T ), out component );
        return (T)component;
    }
}
