/// <summary>
/// A CachedCollection whose Count first strips null entries from _list, scanning backward so each
/// removal leaves unvisited indices unchanged.
/// </summary>
public sealed class CachedConsistentCollection<T> : CachedCollection<T>
{
    public int Count
    {
        get
        {
            CheckConsistency();
            return base.Count;
        }
    }

    private void CheckConsistency()
    {
        for (int i = _list.Count - 1; i >= 0; i--)
        {
            if (_list[i] == null)
                _list.RemoveAt(i);
        }
    }
}
