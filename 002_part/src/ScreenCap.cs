/*
 * Pressing Return saves a screenshot at 5 times the screen resolution. A counter stored under
 * "Screen" numbers each file, starting at 0 when unset.
 */
using UnityEngine;

public class ScreenCap : MonoBehaviour
{
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Return))
		{
			Application.CaptureScreenshot("templerun" + PlayerPrefs.GetInt("Screen") + ".png", 5);
			PlayerPrefs.SetInt("Screen", PlayerPrefs.GetInt("Screen") + 1);
		}
	}
}
