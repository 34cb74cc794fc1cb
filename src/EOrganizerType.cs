/// <summary>
/// Organizer layout axes: VERTICAL, HORIZONTAL and DIAGONAL, numbered 0 to 2.
/// </summary>
public enum EOrganizerType {
    VERTICAL,
    HORIZONTAL,
    DIAGONAL
}
