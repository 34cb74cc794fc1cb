/// <summary>
/// A random float from 0 to 1, both ends included, from Unity's Random.
/// </summary>
public static class K10Random
{
	public static float Value
	{
		get { return UnityEngine.Random.Range(0f, 1f); }
	}
}
