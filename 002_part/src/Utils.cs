/*
 * Converts positions from an 800x480 reference layout to the current screen size. For example,
 * getX(400) on a 1600-pixel-wide screen returns 800.
 */
using UnityEngine;

public class Utils
{
	public static float getX(float valX)
	{
		float percent = valX / 800f * 100f;
		return percent / 100f * Screen.width;
	}

	public static float getY(float valY)
	{
		float percent = valY / 480f * 100f;
		return percent / 100f * Screen.height;
	}
}
