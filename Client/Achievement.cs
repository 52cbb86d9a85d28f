/*
 * Pairs an achievement ID with its enum name and an initially false achieved flag.
 */
using UnityEngine;
using System;

public class Achievement
{
	public AchievementID Id;
	public string IdString;
	public bool IsAchieved;

	public Achievement(AchievementID id)
	{
		Id = id;
		IdString = Enum.GetName(typeof(AchievementID), id);
		IsAchieved = false;
	}
}
