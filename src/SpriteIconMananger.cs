using UnityEngine;

// Item icons are the sprites at Resources PATH + the item's name.
public static class SpriteIconMananger
{
	private const string PATH = "Sprites/Items/";

	public static Sprite Lock
	{
		get { return Utils.LoadUniqueSpriteFromResourses(PATH + "Lock"); }
	}

	public static Sprite GetItem(IItem item)
	{
		return Utils.LoadUniqueSpriteFromResourses(PATH + item);
	}
}
