/*
 * Serializable record of an achievement's image, title and points; points starts at -1.
 */
using UnityEngine;

[System.Serializable]
public class EarnedAchievementDescription {

	public Texture2D image;
	public string title=string.Empty;
	public int points=-1;
}
