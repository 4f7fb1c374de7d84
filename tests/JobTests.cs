using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

// The engine stand-in's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	static string Calls(Action call)
	{
		// Clearing first keeps output from scene setup or earlier frames out of the result; an
		// action that prints nothing gives "".
		Engine.log.Clear();
		call();
		return string.Join(" | ", Engine.log);
	}

	/// <summary>
	/// Counts by name over the whole scene, hidden objects included, so clones named with (Clone)
	/// can be tallied.
	/// </summary>
	static int Count(string name) => Engine.scene.Count(go => go.name == name);

	[Fact]
	public void MainMenuSlidesInAndHandlesItsButtons()
	{
		// The doubled screen holds only for the first frame, when Start runs, and is reset before
		// any check so later tests see 800 x 480 again.
		Screen.width = 1600;
		Screen.height = 960;
		PlayerPrefs.SetInt("RateUs", 1);
		MainMenuScript menu = MainMenu();
		Engine.Step(Frame);
		Screen.width = 800;
		Screen.height = 480;
		Assert.Equal(0, PlayerPrefs.GetInt("RateUs"));
		// After one second the first button has reached y = 80 while the second is still below it;
		// by five seconds the third has arrived too, so the buttons arrive one after another.
		Run(1f);
		Assert.Equal(80f, menu.buttons[0].transform.position.y, 3);
		Assert.True(menu.buttons[1].transform.position.y < 80f);
		Assert.Equal(820f, menu.manuText.transform.position.x, 3);
		Assert.Equal(800f, menu.manutextVS.transform.position.x, 3);
		Run(4f);
		Assert.Equal(80f, menu.buttons[2].transform.position.y, 3);

		menu.ButtonExit();
		Assert.True(menu.exitDia.activeSelf);
		Assert.All(menu.hideAll, go => Assert.False(go.activeSelf));
		// With the dialog hidden by hand rather than through ButtonNo, the test expects Exit to
		// leave it hidden; once ButtonNo restores the menu, Exit shows the dialog again.
		menu.exitDia.SetActive(false);
		menu.ButtonExit();
		Assert.False(menu.exitDia.activeSelf);
		menu.ButtonNo();
		Assert.All(menu.hideAll, go => Assert.True(go.activeSelf));
		menu.ButtonExit();
		Assert.True(menu.exitDia.activeSelf);

		// Play logs a debug line before loading level 2; playButton also loads level 2 and shows
		// the loading screen.
		Assert.Equal("playyyyy | LoadLevel 2", Calls(menu.ButtonPlay));
		Assert.EndsWith("LoadLevel 2", Calls(menu.playButton));
		Assert.True(menu.loading.activeSelf);
		Assert.StartsWith("OpenURL https://play.google.com/store/search", Calls(menu.ButtonMore));
		Assert.Equal("Quit", Calls(menu.ButtonYes));
		// Escape pressed for the next frame alone makes the menu quit during that frame.
		Engine.key = KeyCode.Escape;
		Assert.Equal("Quit", Calls(() => Engine.Step(Frame)));
	}

	[Fact]
	public void LevelSelectionUnlocksNineAndOpensLevels()
	{
		// With Level 2 saved, the first frame is expected to store 9 in both Level and
		// unlockedLevels.
		PlayerPrefs.SetInt("Level", 2);
		Exc_LevelSelection selection = LevelSelection(12);
		Engine.Step(Frame);
		Assert.Equal(9, PlayerPrefs.GetInt("Level"));
		Assert.Equal(9, PlayerPrefs.GetInt("unlockedLevels"));
		// Indices 0 through 9, ten buttons, end enabled with the newImage sprite, and the five
		// from 10 to 14 stay off.
		Assert.Equal(Enumerable.Range(0, 15).Select(i => i <= 9), selection.levels.Select(level => level.enabled && level.GetComponent<Image>().sprite == selection.newImage));
		// OpenLevelb prints nothing and only saves the chosen level.
		Assert.Equal("", Calls(() => selection.OpenLevelb(7)));
		Assert.Equal(7, PlayerPrefs.GetInt("Level"));
		Assert.Equal("LoadLevel 7", Calls(() => selection.OpenLevel(7)));
		Assert.True(selection.loading.activeSelf);
		Assert.Equal("LoadLevel Vehicle Selection", Calls(selection.ButtonBack));
		selection.RightButton();
		Assert.True(selection.Levelpage2.activeSelf && !selection.Levelpage1.activeSelf);
		selection.LeftButton();
		Assert.True(selection.Levelpage1.activeSelf && !selection.Levelpage2.activeSelf);
	}

	[Fact]
	public void LevelSelectionClampsUnlockedLevelsToTotal()
	{
		Exc_LevelSelection selection = LevelSelection(5);
		Engine.Step(Frame);
		// Whatever Level earlier tests left in PlayerPrefs, totalLevels 5 is expected to open six
		// buttons, indices 0 to 5.
		Assert.Equal(6, selection.levels.Count(level => level.enabled));
	}

	[Fact]
	public void LevelEndDialogLoadsNextRestartAndExit()
	{
		PlayerPrefs.SetInt("Level", 3);
		endSceneDialogueHandling dialog = LevelEnd();
		// With Level 3 saved, Next and Restart both load Level4, and Next shows the loading
		// screen.
		Assert.Equal("LoadLevel Level4", Calls(dialog.OnClickNextBtn));
		Assert.True(dialog.loading.activeSelf);
		Assert.Equal("LoadLevel Level4", Calls(dialog.OnClickRestartBtn));
		Assert.Equal("LoadLevel LevelSelection", Calls(dialog.OnClickExitbtn));
	}

	[Fact]
	public void ExtraLifeCountsDownThenShowsGameOverEachTime()
	{
		LifeGiven life = ExtraLife();
		GameObject gameOver = GameObject.Find("MenuGroup").GetComponent<MenuScriptCS>().gameOverMenu;
		// 1.5 s is 48 frames and the text reads 4; another 3.5 s brings the total to exactly 160
		// frames, 5 s, with the game-over menu still hidden, and the switch comes on the next
		// frame.
		Run(1.5f);
		Assert.Equal("4", life.timeText.text);
		Run(3.5f);
		Assert.False(gameOver.activeSelf);
		Engine.Step(Frame);
		Assert.False(life.giveLifeCanvas.activeSelf);
		Assert.True(gameOver.activeSelf);

		// Hiding the menu and showing the canvas again must restart the same countdown, again
		// reading 4 after 1.5 s.
		gameOver.SetActive(false);
		life.giveLifeCanvas.SetActive(true);
		Run(1.5f);
		Assert.Equal("4", life.timeText.text);
		Run(5f);
		Assert.True(gameOver.activeSelf);
	}

	[Fact]
	public void RunnerVisitsTargetsInOrderThenStops()
	{
		AIChecking ai = Runner();
		string reached = "";
		// The 200-frame cap ends the loop if the runner never disables itself.
		for (int frame = 0; frame < 200 && ai.enabled; frame++)
		{
			Engine.Step(Frame);
			// A target counts as reached within sqrt(0.1), about 0.32 units; reached takes the
			// index only when it differs from the last one, so lingering near a target adds
			// nothing.
			int near = Array.FindIndex(ai.Targets, t => (t.transform.position - ai.transform.position).sqrMagnitude < 0.1f);
			if (near >= 0 && !reached.EndsWith(near.ToString()))
				reached += near;
		}
		Assert.Equal("012", reached);
		Assert.False(ai.enabled);
		Assert.Contains("complteeeeee", Engine.log);
		// The last leg runs from (3, 0, 4) to (3, 0, 0), so the test expects the runner to end
		// facing -z.
		Assert.True(ai.transform.forward.z < -0.5f);
	}

	[Fact]
	public void TurretFiresEveryTwoSecondsAndBulletsExpire()
	{
		bulletInstantiate gun = Turret();
		Run(1f);
		// No bullet in the first 32 frames; the very next frame fires one and plays the clip, and
		// nothing else prints.
		Assert.Equal(0, Count("Bullet(Clone)"));
		Assert.Equal("PlayOneShot bulletfire", Calls(() => Engine.Step(Frame)));
		GameObject first = GameObject.Find("Bullet(Clone)");
		Run(1f);
		// One second later the first bullet is 200 units along +x, the turret's forward.
		Assert.Equal(200f, first.transform.position.x, 2);
		Run(1f);
		// Two clones live after three seconds, and by four the first has been removed.
		Assert.Equal(2, Count("Bullet(Clone)"));
		Run(1f);
		Assert.DoesNotContain(first, Engine.scene);
		// Firing is expected to go on within two seconds after stopcoroutinebullet.
		gun.stopcoroutinebullet();
		Assert.Contains("PlayOneShot bulletfire", Calls(() => Run(2f)));
	}

	[Fact]
	public void AirStreamSpawnsEverySecondPushedForward()
	{
		AirStream();
		Run(1f);
		Assert.Equal(0, Count("Air(Clone)"));
		Run(2f);
		Assert.Equal(2, Count("Air(Clone)"));
		// None after one second, two after three; the one found moves at 100 along +z, the vent's
		// forward.
		Assert.Equal(100f, GameObject.Find("Air(Clone)").GetComponent<Rigidbody>().velocity.z, 2);
	}

	[Fact]
	public void BusesMoveAlongTheirForwardOnceTriggered()
	{
		busMovement trigger = Buses();
		Run(1f);
		Assert.Equal(Vector3.zero, trigger.buses[0].transform.position);
		trigger.gameObject.SendMessage("OnTriggerEnter", new Collider());
		Run(1f);
		// Nothing moves before the trigger; one second after it, at speed 10, the first bus is 10
		// along +z and the second, facing -x, 10 along -x.
		Assert.Equal(10f, trigger.buses[0].transform.position.z, 3);
		Assert.Equal(-10f, trigger.buses[1].transform.position.x, 3);
	}

	[Fact]
	public void GorillaIsRemovedAtFrameEndAndSecondShown()
	{
		endSceneHandling gorilla = Gorilla();
		gorilla.gameObject.SendMessage("OnCollisionEnter", new Collision());
		// The second gorilla shows at once, but the first stays findable until the frame's
		// Destroys run.
		Assert.True(gorilla.secondGorilla.activeSelf);
		Assert.NotNull(GameObject.Find("Gorilla"));
		Engine.Step(Frame);
		Assert.Null(GameObject.Find("Gorilla"));
	}

	[Fact]
	public void ReturnSavesNumberedScreenshotsAtFiveTimes()
	{
		Camera();
		// The Screen counter lives in PlayerPrefs and may carry over from earlier tests in the
		// process, so the expected names start from its current value n.
		int n = PlayerPrefs.GetInt("Screen");
		Engine.key = KeyCode.Return;
		Assert.EndsWith(n + ".png x5", Calls(() => Engine.Step(Frame)));
		// A frame with no key pressed captures nothing; after two shots the counter ends two past
		// n.
		Assert.Equal("", Calls(() => Engine.Step(Frame)));
		Engine.key = KeyCode.Return;
		Assert.EndsWith(n + 1 + ".png x5", Calls(() => Engine.Step(Frame)));
		Assert.Equal(n + 2, PlayerPrefs.GetInt("Screen"));
	}

	[Fact]
	public void AdCallsReachTheirNetworks()
	{
		// Each Leadbolt session starts with the app ID and caches the inapp placement;
		// StartSessionLeadbolt then also inits Chartboost.
		string session = "Leadbolt startSession " + AdsTest.LeadboltAppID + " | Leadbolt loadModuleToCache inapp";
		Assert.Equal("Chartboost init", Calls(AdsTest.InitializAds));
		Assert.Equal(session + " | Chartboost init", Calls(AdsTest.StartSessionLeadbolt));
		Assert.Equal(session, Calls(AdsTest.LoadLeadbolt));
		Assert.Equal(session, Calls(AdsTest.LoadLeadBolt));
		Assert.Equal("AdMob LoadBannerAd Universal_Banner_320x50 Top_Centered | AdMob ShowBannerAd", Calls(AdsTest._ShowAdMobBanner));
		Assert.Equal("AdMob HideBannerAd", Calls(() => AdsTest._HideAdMobBanner(true)));
		// Passing false shows the banner again rather than hiding it.
		Assert.Equal("AdMob ShowBannerAd", Calls(() => AdsTest._HideAdMobBanner(false)));
		Assert.Equal("AdMob LoadInterstitialAd False", Calls(AdsTest._ShowAdmobIntertitial));
		Assert.Equal("Chartboost showInterstitial Default", Calls(AdsTest._ShowChartboostIntertitial));
		Assert.Equal("Leadbolt loadModule inapp", Calls(AdsTest._ShowLeadboltIntertestial));
		Assert.Equal("Chartboost cacheInterstitial Default", Calls(AdsTest._LoadChartboostGameOver));
	}

	[Fact]
	public void LoadAdnetworkAlternatesLeadboltAndAdMob()
	{
		// Resetting Adflag makes the alternation start with Leadbolt.
		PlayerPrefs.SetInt("Adflag", 0);
		Assert.Equal("Leadbolt loadModule inapp", Calls(AdsTest.LoadAdnetwork));
		Assert.Equal("AdMob LoadInterstitialAd False", Calls(AdsTest.LoadAdnetwork));
		Assert.Equal("Leadbolt loadModule inapp", Calls(AdsTest.LoadAdnetwork));
	}

	[Fact]
	public void AndroidOnlyCallsAskForNothingElsewhere()
	{
		Application.platform = RuntimePlatform.LinuxPlayer;
		try
		{
			PlayerPrefs.SetInt("Adflag", 0);
			Assert.Equal("", Calls(() =>
			{
				AdsTest.InitializAds();
				AdsTest.LoadLeadBolt();
				AdsTest._ShowAdMobBanner();
				AdsTest._HideAdMobBanner(true);
				AdsTest.LoadAdnetwork();
				AdsTest.RateUs();
			}));
			Assert.Equal(0, PlayerPrefs.GetInt("Adflag"));
		}
		finally
		{
			Application.platform = RuntimePlatform.Android;
		}
	}

	[Fact]
	public void StoreLinksAndExitAlert()
	{
		// The exit alert text and both button labels are compared exactly.
		Assert.Equal("EtceteraAndroid showAlert Alert: Are You Sure You Want to Exit? [Yes] [Not Now]", Calls(AdsTest.ExitDialog));
		Assert.StartsWith("OpenURL market://search?q=pub:", Calls(AdsTest.MoreApps));
		// RateUs opens the store details page for _AppPackage.
		Assert.Equal("OpenURL market://details?id=" + AdsTest._AppPackage, Calls(AdsTest.RateUs));
	}
}
