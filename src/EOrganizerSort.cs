/// <summary>
/// Organizer sort order: DIRECT is 0 and INVERSE is 1.
/// </summary>
public enum EOrganizerSort {
    DIRECT,
    INVERSE
}
