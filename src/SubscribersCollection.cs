/*
 * Holds distinct listeners ordered by layer, highest first: each subscription is dropped if an
 * equal listener exists, otherwise added and the list re-sorted. Subscribers hands back a copy in
 * that order, so callers can unsubscribe while iterating it.
 */
using System.Collections.Generic;

public class SubscribersCollection<T>: ISubscribableEvent<T>{

    class SubscribeEntry : System.IComparable
    {
        public SubscribeEntry(T listener, int layer)
        {
            Layer = layer;
            Listener = listener;
        }

        public T Listener { get; private set; }
        public int Layer { get; private set; }

        public int CompareTo(object obj)
        {
            SubscribeEntry other = (SubscribeEntry)obj;
            if (other == null) return 1;
            // Compares in reverse so higher layers sort first; layers 0, 5, 2 end up as 5, 2, 0.
            // List.Sort is not stable, so equal layers may not keep insertion order.
            return other.Layer.CompareTo(Layer);
        }
    }

    readonly List<SubscribeEntry> _entries = new List<SubscribeEntry>();

    public IEnumerable<T> Subscribers
    {
        get
        {
            List<T> list = new List<T>();

            foreach (var entry in _entries)
            {
                list.Add(entry.Listener);
            }

            return list;
        }
    }

    public bool HasSubscribers
    {
        get { return _entries.Count > 0; }
    }

    public void Subscribe(T listener)
    {
        Subscribe(new SubscribeEntry(listener, 0));
    }

    public void Subscribe(T listener, int layer){
        Subscribe(new SubscribeEntry(listener, layer));
    }

    void Subscribe(SubscribeEntry entry){
        // Duplicates are matched by Equals on the listener alone, so subscribing again with
        // another layer keeps the first layer.
        if (_entries.Exists(other => other.Listener.Equals(entry.Listener)))
        {
            return;
        }
        _entries.Add(entry);
        _entries.Sort();
    }

    public bool Unsubscribe(T listener)
    {
        // Because duplicates are rejected, at most one entry matches, and removing it leaves the
        // rest still sorted.
        for (int i = _entries.Count - 1; i >= 0; i--)
        {
            if (_entries[i].Listener.Equals(listener))
            {
                _entries.RemoveAt(i);
                return true;
            }
        }

        return false;
    }
}
