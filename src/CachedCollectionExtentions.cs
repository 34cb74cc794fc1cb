using System;

public static class CachedCollectionExtentions
{
    /// <summary>
    /// Null and the type's default both count as default, e.g. 0 for int.
    /// </summary>
    private static bool SafeNotDefault<T>(T a)
    {
        return a != null && !a.Equals(default(T));
    }
    /// <summary>
    /// Hooks an event onto a cached collection's element-added notifications and can also fire it
    /// for elements already present, so one handler sees both existing and later elements.
    /// </summary>
    public static void Synchronize<T>(this ICachedCollectionObserver<T> collection, IEventTrigger<T> evnt, bool triggerCurrentElements = true, bool evenDefault = true)
    {
        collection.OnElementAdded.Register(evnt);
        if (triggerCurrentElements)
        {
            // Count is read once, so elements added while replaying are not visited by this loop.
            for (int i = collection.Count, j = 0; j < i; j++)
            {
                T element = collection[j];
                if ((evenDefault || SafeNotDefault(element)))
                {
                    evnt.Trigger(element);
                }
            }
        }
    }
    /// <summary>
    /// Wraps the delegate in ActionEventCapsule and forwards to the IEventTrigger overload with the
    /// same flags.
    /// </summary>
    public static void Synchronize<T>(this ICachedCollectionObserver<T> collection, Action<T> evnt, bool triggerCurrentElements = true, bool evenDefault = true)
    {
        collection.Synchronize(new ActionEventCapsule<T>(evnt), triggerCurrentElements, evenDefault);
    }
}
