// The start: does the Unity player's part (filled in by the issue "Start").
public static class Program
{
    public static void Main(string[] args)
    {
    }
}
