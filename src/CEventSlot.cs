/// <summary>
/// Subclasses of the zero-, one- and two-argument event slots, adding no members.
/// </summary>
public class CEventSlot : EventSlot
{
}

public class CEventSlot<T> : EventSlot<T>
{
}

public class CEventSlot<T, K> : EventSlot<T, K>
{
}
