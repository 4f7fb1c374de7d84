/*
 * Counts down from 6 seconds while the life-offer canvas is enabled and updates the text each
 * frame. When the whole-second count reaches zero, it hides the canvas and asks MenuScriptCS for
 * the game-over menu. OnEnable restarts the timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class LifeGiven : MonoBehaviour
{
    public bool showCanvas = true;
	public Text timeText;
	public GameObject giveLifeCanvas;
	public float endTimer;
	public int showtime;
	private MenuScriptCS hMenuScript;
	private ControllerScriptCS hcontrol;

    private void Start()
    {
        this.endTimer = 6f;
        // Both lookups need an object named "MenuGroup" in the scene at Start.
        this.hMenuScript = GameObject.Find("MenuGroup").GetComponent<MenuScriptCS>();
        this.hcontrol = GameObject.Find("MenuGroup").GetComponent<ControllerScriptCS>();
    }
    private void Update()
    {
        // The text shows the value computed on the previous frame.
        this.timeText.text = this.showtime.ToString();
        this.endTimer -= Time.deltaTime;
        // The cast truncates, so 0.98 seconds left already gives 0.
        this.showtime = (int)this.endTimer;
        // showCanvas makes the game-over call happen once per enable.
        if (this.showtime <= 0 && this.showCanvas)
        {
            this.endTimer = 0f;
            this.showCanvas = false;
            this.giveLifeCanvas.SetActive(false);
            this.hMenuScript.displayGameOverMenu();
        }
    }

    public void OnDisable()
	{
		endTimer = 0f;
		gameObject.SetActive(false);
	}

    public void OnEnable()
    {
        this.endTimer = 6f;
        this.showCanvas = true;
    }
}
