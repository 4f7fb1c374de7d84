/*
 * Unlocks level buttons on the selection screen and loads scenes when one is chosen. Start writes
 * fixed values into the "Level" and "unlockedLevels" preferences. It then reads the unlocked count
 * back, caps it at totalLevels and enables the matching buttons. Two pages of buttons are swapped
 * by the left and right handlers.
 */
using UnityEngine;
using UnityEngine.UI;

public class Exc_LevelSelection : MonoBehaviour
{
	public GameObject Levelpage1;
	public GameObject Levelpage2;
	public int totalLevels;
	private int unlockedLevels;
	public GameObject loading;
	public Sprite newImage;
	public Button[] levels;

	private void Start()
	{
		PlayerPrefs.SetInt("Level", 9);
		PlayerPrefs.SetInt("unlockedLevels", 9);
		Time.timeScale = 1f;
		if (PlayerPrefs.GetInt("unlockedLevels") <= totalLevels)
		{
			unlockedLevels = PlayerPrefs.GetInt("unlockedLevels");
		}
		else
		{
			unlockedLevels = totalLevels;
		}
		Debug.Log(unlockedLevels);
		for (int i = 0; i < levels.Length; i++)
		{
			// The <= test enables unlockedLevels+1 buttons; for example, 3 unlocked enables
			// indices 0 to 3.
			if (i <= unlockedLevels)
			{
				levels[i].GetComponent<Image>().sprite = newImage;
				levels[i].GetComponent<Button>().enabled = true;
			}
		}
	}

	private void Update()
	{
	}

	public void OpenLevel(int level)
	{
		loading.SetActive(true);
		// Loads by build index, while OpenLevelb only stores the chosen level without loading.
		Application.LoadLevel(level);
	}

	public void OpenLevelb(int level)
	{
		PlayerPrefs.SetInt("Level", level);
	}

	public void ButtonBack()
	{
		Application.LoadLevel("Vehicle Selection");
	}

	public void RightButton()
	{
		Levelpage2.SetActive(true);
		Levelpage1.SetActive(false);
	}

	public void LeftButton()
	{
		Levelpage1.SetActive(true);
		Levelpage2.SetActive(false);
	}
}
