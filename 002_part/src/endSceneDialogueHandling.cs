/*
 * Handles the end-of-level dialog buttons. Scenes are loaded by the name "Level" plus the stored
 * level number.
 */
using UnityEngine;

public class endSceneDialogueHandling : MonoBehaviour
{
	public GameObject loading;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void OnClickNextBtn()
	{
		this.loading.SetActive(true);
		// The stored level is incremented before loading, so a stored 3 becomes 4 and loads
		// "Level4".
		PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
		Application.LoadLevel("Level" + PlayerPrefs.GetInt("Level"));
	}

	public void OnClickRestartBtn()
	{
		this.loading.SetActive(true);
		Application.LoadLevel("Level" + PlayerPrefs.GetInt("Level"));
	}

	public void OnClickExitbtn()
	{
		this.loading.SetActive(true);
		Application.LoadLevel("LevelSelection");
	}
}
