/*
 * Exposes two serialized lists, achievement entries and strings, for editing on a component.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchievementsDebug : MonoBehaviour
{
	[SerializeField]
	private List<AchievementData> _debug;

	[SerializeField]
	private List<string> _name;
}
