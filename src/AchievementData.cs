/*
 * Stores an achievement's name and description in private serialized fields that Unity saves,
 * exposed for reading and writing through properties.
 */
using UnityEngine;
using System;

[Serializable]
public class AchievementData 
{
	[SerializeField]
	private string _name;

	[SerializeField]
	private string _description;

	public string Name
	{
		get
		{
			return _name;
		}
		set
		{
			_name = value;
		}
	}

	public string Description
	{
		get
		{
			return _description;
		}
		set
		{
			_description = value;
		}
	}
}
