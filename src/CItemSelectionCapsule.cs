/*
 * Holds an item together with its integer position; both are set only by the constructor and are
 * read-only from outside.
 */
using System;
using Object = UnityEngine.Object;

public class CItemSelectionCapsule
{
    public CItemSelectionCapsule(int pos, IItem item)
    {
        ItemPosition = pos;
        Item = item;
    }

    public int ItemPosition
    {
        get;
        private set;
    }

    public IItem Item
    {
        get;
        private set;
    }
}
