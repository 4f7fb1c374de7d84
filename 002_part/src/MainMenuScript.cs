/*
 * Animates the main menu into place and handles its buttons. Start slides the three buttons to a
 * scaled y position over 1, 3 and 5 seconds, which staggers their arrival, and slides the two text
 * objects in horizontally. The exit dialog hides the hideAll objects while it is open and restores
 * them when closed. Escape quits the application at once.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour
{
    public GameObject[] hideAll;
	public GameObject exitDia;
	public GameObject[] buttons;
	public GameObject manuText;
	public GameObject manutextVS;
	public GameObject loading;
	private bool isExitCalled;

    private void Start()
	{
		Time.timeScale = 1f;
		isExitCalled = false;
		iTween.MoveTo(buttons[0], iTween.Hash(new object[]
		{
			"y",
			Utils.getY(40f),
			"loopType",
			iTween.LoopType.none,
			"time",
			1f
		}));
		iTween.MoveTo(buttons[1], iTween.Hash(new object[]
		{
			"y",
			Utils.getY(40f),
			"loopType",
			iTween.LoopType.none,
			"time",
			3f
		}));
		iTween.MoveTo(buttons[2], iTween.Hash(new object[]
		{
			"y",
			Utils.getY(40f),
			"loopType",
			iTween.LoopType.none,
			"time",
			5f
		}));
		iTween.MoveTo(manuText, iTween.Hash(new object[]
		{
			"x",
			Utils.getX(410f),
			"loopType",
			iTween.LoopType.none,
			"time",
			0.5f
		}));
		iTween.MoveTo(manutextVS, iTween.Hash(new object[]
		{
			"x",
			Utils.getX(400f),
			"loopType",
			iTween.LoopType.none,
			"time",
			1f
		}));
		// A stored RateUs of 1 is reset to 0 each time the menu starts.
		if (PlayerPrefs.GetInt("RateUs") == 1)
		{
			PlayerPrefs.SetInt("RateUs", 0);
		}
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	public void ButtonPlay()
	{
		Debug.Log("playyyyy");
		Application.LoadLevel(2);
	}

	public void playButton()
	{
		Debug.Log("playyyyy");
		// Differs from ButtonPlay only in showing the loading object before scene 2 loads.
		loading.SetActive(true);
		Application.LoadLevel(2);
	}

	public void ButtonMore()
	{
		Application.OpenURL("https://play.google.com/store/search?q=evvora&hl=en");
	}

	public void ButtonYes()
	{
		Application.Quit();
	}

	public void ButtonNo()
	{
		isExitCalled = false;
		exitDia.SetActive(false);
        foreach (var go in this.hideAll)
            go.SetActive(true);
	}

	public void ButtonExit()
	{
		// isExitCalled stops repeated presses from reopening the dialog until ButtonNo clears it.
		if (!isExitCalled)
		{
			isExitCalled = true;
			exitDia.SetActive(true);
            foreach (var go in this.hideAll)
                go.SetActive(false);
		}
	}
}
