/*
 * Tests whole-game flows in loaded scenes: the splash and first launch, the countdown, pattern
 * spawning and level order, distance and achievements, speed segments, and the tutorial. They also
 * cover joystick and key control, glass hits and the continue offer, game over, pausing, and
 * screen loading. Most tests call Play, then drive the game through GameManager, PlayAreaManager,
 * simulated input or direct calls. Time is advanced with Run. Outcomes are read from scene
 * objects, PlayerPrefs through DataHandler, and the requests that NativePlatform recorded.
 */
using System;
using UnityEngine;
using Xunit;

public class SceneTests : GameTest
{
	static GameManager Game { get { return GameManager.instance; } }

	/// <summary>
	/// Lists the names of the objects tagged "Pattern" in the order FindGameObjectsWithTag returns
	/// them. The ordered asserts compare this list with the creation order.
	/// </summary>
	static string[] PatternNames()
	{
		return Array.ConvertAll(GameObject.FindGameObjectsWithTag("Pattern"), p => p.name);
	}

	// An easy pattern (its first blocks the centre) with its centre pane just inside the camera's
	// 0.5 ray, or, nearer, inside the point sensor's ray only.
	static GameObject GlassAhead(float z = -9.55f)
	{
		// The prefab is placed on the tunnel axis at the given depth, in front of the camera at z
		// -10.
		return UnityEngine.Object.Instantiate(PlayAreaManager.instance._pEasyPatern[0], new Vector3(0, 0, z), Quaternion.identity);
	}

	/// <summary>
	/// Triggers the continue offer, waits 0.5 s for its screen to load, then returns the first
	/// AskForContinue found.
	/// </summary>
	static AskForContinue Offer()
	{
		Game.OnAskForContinue();
		Run(0.5f);
		return UnityEngine.Object.FindObjectsOfType<AskForContinue>()[0];
	}

	/// <summary>
	/// FindChild returns a Transform; a missing child makes the .gameObject access throw.
	/// </summary>
	static GameObject Child(Component parent, string name)
	{
		return parent.transform.FindChild(name).gameObject;
	}

	[Fact]
	public void LaunchShowsTheSplashThenLoadsTheGame()
	{
		EngineHost.LoadScene("StartScene");
		Run(1f / 30f);
		// In the first frame, the splash is drawn over the whole 1024x768 screen.
		Assert.Contains(new Rect(0, 0, 1024, 768), GUI.DrawnRects);
		Run(3);
		Assert.True(GameObject.Find("GameManager") != null);
		// The first launch sets "OneTimeAd" and shows no full-screen ad. A second launch shows
		// exactly one.
		Assert.Equal(1, PlayerPrefs.GetInt("OneTimeAd"));
		Assert.Empty(Requests("Show_FullScreen_Ads"));
		EngineHost.LoadScene("StartScene");
		Run(3.1f);
		Assert.Single(Requests("Show_FullScreen_Ads"));
	}

	[Fact]
	public void FirstLaunchSetsTheDefaultsOnce()
	{
		Play();
		Assert.Equal(new Vector3(0, 0, -10), GameObject.Find("Main Camera").transform.position);
		Assert.Equal(1, PlayerPrefs.GetInt("FirstTime"));
		Assert.Equal("SoundOn", DataHandler.GetSoundStatus());
		Assert.Equal(5f, DataHandler.GetSensitivity());
		Assert.Equal(1000, DataHandler.GetCoinsValue());
		Assert.Equal(0, DataHandler.GetIsAdsRemoved());
		Assert.Equal(100, DataHandler.GetMaxSpeed());
		AudioSource music = Game._gBG.GetComponent<AudioSource>();
		Assert.True(music.isPlaying && music.clip == Game._aSlowSpeed);
		Assert.False(music.mute || Game._gEffects.GetComponent<AudioSource>().mute || Game._gBtnSound.GetComponent<AudioSource>().mute);
		// A second Play leaves the coins at 1000, so the defaults are written only on the first
		// launch.
		Play();
		Assert.Equal(1000, DataHandler.GetCoinsValue());
	}

	[Fact]
	public void RunStartsWithTheCountdownThenTheButtonsWork()
	{
		// The saved best distance is set before the scene loads, so it must appear as "42".
		PlayerPrefs.SetInt("MaxDistance", 42);
		PlayAreaManager area = Play();
		Assert.Single(Requests("Show_Banner_Bottom_Ads"));
		Assert.True(GameObject.Find("SingleJoystick(Clone)") != null);
		// The joystick base is 150 px square, centred 250 px from the right edge and 200 px up.
		Assert.Equal(new Rect(1024 - 250 - 75, 200 - 75, 150, 150), GameObject.Find("JoyBase(Clone)").GetComponent<GUITexture>().pixelInset);
		Assert.Equal("42", area._BestDistance.GetComponent<GUIText>().text);
		Assert.Equal(8, area.GetSpeed());
		Assert.Equal(0.2f, Field<float>(area._Fill, "mfPercent"), 4);
		GUIText countDown = area._CountDown.GetComponent<GUIText>();
		Assert.Equal("Ready", countDown.text);
		// At each countdown step, clicks on fire and pause must do nothing: no bullet with a
		// collision component, and no Pause screen.
		foreach (string text in new[] { "3", "2", "1" })
		{
			Run(1);
			Assert.Equal(text, countDown.text);
			Click(area._FireBtn);
			Click(area._Pause.gameObject);
		}
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<collision>());
		Assert.True(GameObject.Find("Pause(Clone)") == null);
		// Once the countdown is over the text is blank. Fire then makes exactly one bullet, and
		// pause opens the Pause screen.
		Run(1.5f);
		Assert.Equal("", countDown.text);
		Click(area._FireBtn);
		Assert.Single(UnityEngine.Object.FindObjectsOfType<collision>());
		Click(area._Pause.gameObject);
		Assert.True(GameObject.Find("Pause(Clone)") != null);
	}

	[Fact]
	public void CashPlayStartsFasterWithoutPauseAndTakesThePatternsInOrder()
	{
		Scenes.GameMode = _GameMode.cashplay;
		PlayAreaManager area = Play();
		Assert.Equal(10, area.GetSpeed());
		Assert.False(area._Pause.gameObject.activeSelf);
		Run(0.85f);
		Assert.Equal("3", area._CountDown.GetComponent<GUIText>().text);
		// Play already made one pattern, so 25 more make 26. In cash play they come in fixed
		// order: EasyPattern0–9, MediumPattern0–9, then HardPattern0–5.
		for (int i = 0; i < 25; i++)
			area.CreatePatern();
		string[] expected = new string[26];
		for (int i = 0; i < 26; i++)
			expected[i] = (i < 10 ? "EasyPattern" + i : i < 20 ? "MediumPattern" + (i - 10) : "HardPattern" + (i - 20)) + "(Clone)";
		Assert.Equal(expected, PatternNames());
	}

	[Fact]
	public void DistanceGrowsWhileUnpausedAndUnlocksEachAchievementOnce()
	{
		PlayAreaManager area = Play();
		area._AchievementDistance = new[] { 5, 10, 15, 20, 25 };
		area._MaxSpeedForSoundChange = 30;
		// Distance grows with speed and time: 8 × 1 s = 8.
		Run(1);
		int distance = area.GetDistanceCrossed();
		Assert.Equal(8, distance);
		Assert.Equal("8", area._Distance.GetComponent<GUIText>().text);
		Game.PauseGame();
		Run(1);
		Assert.Equal(distance, area.GetDistanceCrossed());
		Game.ResumeGame();
		// About 3 s of unpaused play is still below _MaxSpeedForSoundChange (30), so the slow clip
		// stays. By about 5 s the high-speed clip plays.
		Run(2);
		Assert.Equal(Game._aSlowSpeed, Game._gBG.GetComponent<AudioSource>().clip);
		Run(2);
		// Crossing thresholds one by one sends achievements "1" to "5", stores their flags at
		// indexes 0 to 4, and sets the all-achieved flag.
		Assert.Equal(new[] { "1", "2", "3", "4", "5" }, Requests("Send_Achievement"));
		for (int i = 0; i < 5; i++)
			Assert.Equal(1, DataHandler.GetIsAchievementAchieved(i));
		Assert.Equal(1, DataHandler.GetAllAchievementAchieved());
		Assert.Equal(Game._aHighSpeed, Game._gBG.GetComponent<AudioSource>().clip);
	}

	[Fact]
	public void AchievementsPassedTogetherUnlockTheHighestOnly()
	{
		PlayAreaManager area = Play();
		area._AchievementDistance = new[] { 1, 2, 3, 4, 5 };
		// A single 1 s step crosses all five thresholds in one frame, and only the highest
		// achievement is sent.
		EngineHost.Step(1);
		Run(1);
		Assert.Equal(new[] { "5" }, Requests("Send_Achievement"));
	}

	[Fact]
	public void PatternsMoveToTheTunnelEndWhereTheNextOneStarts()
	{
		Play();
		GameObject first = GameObject.FindGameObjectsWithTag("Pattern")[0];
		Assert.Equal("TutorialPattern(Clone)", first.name);
		Run(1);
		// At speed 8 the tutorial pattern moves from z 40 to 32 in one second.
		Assert.Equal(40 - 8, first.transform.position.z, 0);
		Game.PauseGame();
		Run(1);
		Assert.Equal(40 - 8, first.transform.position.z, 0);
		Game.ResumeGame();
		// By the time it reaches the tunnel end, the first pattern is destroyed, leaving only the
		// one started in its place.
		Run(6.5f);
		Assert.True(first == null);
		Assert.Single(GameObject.FindGameObjectsWithTag("Pattern"));
	}

	[Fact]
	public void SegmentsRaiseTheSpeedToItsMaximumAndChangeTextureAndColour()
	{
		PlayAreaManager area = Play();
		Material tunnelLook = GameObject.Find("Tunnel").GetComponent<Renderer>().material;
		Color start = RandomColorChange.instance.GetColor();
		float speed = area.GetSpeed();
		// The first call keeps the speed; each later call adds 2 until it reaches 18 (8, 10, 12,
		// 14, 16, 18). The tunnel texture appears from the third call, and the colour changes from
		// the fourth.
		for (int i = 0; i < 12; i++)
		{
			area.IncSpeedAndCreatePatern();
			Assert.Equal(i < 1 || speed == 18 ? speed : speed + 2, area.GetSpeed());
			speed = area.GetSpeed();
			Assert.Equal(i >= 2, tunnelLook.mainTexture != null);
			Assert.Equal(i >= 3, !RandomColorChange.instance.GetColor().Equals(start));
		}
		Assert.Equal(500, DataHandler.GetMaxSpeed());
		// The fill percent rises from 0.2 by 0.2 for each of the five speed increases, ending at
		// 1.2.
		Assert.Equal(1.2f, Field<float>(area._Fill, "mfPercent"), 4);
	}

	[Fact]
	public void TheTutorialPatternComesFirstThenTheLevelsRise()
	{
		PlayAreaManager area = Play();
		// The tutorial flag is set after loading, so the 40 later patterns follow the normal level
		// order.
		PlayerPrefs.SetInt("Tutorial", 1);
		for (int i = 0; i < 40; i++)
			area.CreatePatern();
		string[] names = PatternNames();
		Assert.Equal("TutorialPattern(Clone)", names[0]);
		int lastEasy = Array.FindLastIndex(names, n => n.StartsWith("Easy"));
		int firstMedium = Array.FindIndex(names, n => n.StartsWith("Medium"));
		int firstHard = Array.FindIndex(names, n => n.StartsWith("Hard"));
		// Easy patterns stop by position 5, medium ones begin before hard ones, and medium ones
		// still appear after the first hard one.
		Assert.InRange(lastEasy, 1, 5);
		Assert.True(lastEasy < firstMedium && firstMedium < firstHard);
		Assert.True(Array.FindLastIndex(names, n => n.StartsWith("Medium")) > firstHard);
	}

	[Fact]
	public void EveryPatternOfALevelComesUp()
	{
		PlayAreaManager area = Play();
		// The raised per-level count keeps the run on one level; 200 patterns must show 11
		// distinct names, the tutorial and all the patterns of that level.
		area._MaxParternCountForLevel = 1000;
		PlayerPrefs.SetInt("Tutorial", 1);
		for (int i = 0; i < 200; i++)
			area.CreatePatern();
		Assert.Equal(11, new System.Collections.Generic.HashSet<string>(PatternNames()).Count);
	}

	[Fact]
	public void TheTutorialEndsAfterElevenSecondsWithAPulseAndAHint()
	{
		PlayAreaManager area = Play();
		Assert.False(Child(area, "Tutorial").activeSelf || Child(area, "Info").activeSelf);
		// At about 11 s the tutorial flag is still 0. In the next 3 s it becomes 1, the fire
		// button pulses three times from scale 1, and the "Shoot ME" hint appears and then clears.
		Run(10.9f);
		Assert.Equal(0, PlayerPrefs.GetInt("Tutorial"));
		int pulses = 0;
		float last = 1;
		for (int frame = 0; frame < 90; frame++)
		{
			Run(1f / 30f);
			float scale = area._FireBtn.transform.localScale.x;
			if (scale > 1 && last == 1)
				pulses++;
			last = scale;
			if (frame == 15)
				Assert.Equal("Shoot ME", area._ShootMe.text);
		}
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
		Assert.Equal(3, pulses);
		Assert.Equal(1, last);
		Assert.Equal("", area._ShootMe.text);
	}

	[Fact]
	public void DraggingTheJoystickSteersTheCameraUnlessPaused()
	{
		Play();
		Transform camera = GameObject.Find("Main Camera").transform;
		// Pressing at (500, 300) and dragging 100 px to the right reads as stick position (1, 0).
		Input.SetMousePosition(new Vector3(500, 300, 0));
		Input.SetMouseButton(0, true);
		Run(1f / 30f);
		Input.SetMousePosition(new Vector3(600, 300, 0));
		Run(1f / 30f);
		CustomJoyStick stick = GameObject.Find("SingleJoystick(Clone)").GetComponent<CustomJoyStick>();
		Assert.Equal(new Vector2(1, 0), stick.GetPosition());
		// RotateY by π/2 turns (3, 1, 4) into (4, 1, -3), a quarter turn about the y axis.
		Vector3 turned = stick.RotateY(new Vector3(3, 1, 4), Mathf.PI / 2);
		Assert.Equal(new[] { 4f, 1f, -3f }, new[] { turned.x, turned.y, turned.z }, (a, b) => Math.Abs(a - b) < 1e-4f);
		Run(1f / 30f);
		// With the default sensitivity of 5, the first frame moves x by 1.8 × (0.5 + 0.45 × 5) /
		// 30 = 0.165. After 3 s, x is held at 1.8.
		Assert.Equal(1.8f * (0.5f + 0.45f * 5) / 30, camera.position.x, 3);
		Run(3);
		Assert.Equal(1.8f, camera.position.x, 2);
		Input.SetMousePosition(new Vector3(400, 300, 0));
		Game.PauseGame();
		Run(0.5f);
		Assert.Equal(1.8f, camera.position.x, 2);
	}

	[Fact]
	public void SpaceFiresFromThePointSensorOnceSettled()
	{
		Play();
		// A press during the countdown, even once settled, must not fire.
		Press(KeyCode.Space);
		Run(0.5f);
		// settled, but the countdown still runs
		Press(KeyCode.Space);
		Run(4.5f);
		Game.PauseGame();
		// A press while paused makes no bullet either.
		Press(KeyCode.Space);
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<collision>());
		Game.ResumeGame();
		Input.SetKey(KeyCode.Space, true);
		Run(1f / 30f);
		Transform bullet = UnityEngine.Object.FindObjectsOfType<collision>()[0].transform;
		// Holding space after resuming fires a bullet that starts 1 unit ahead of the point
		// sensor.
		Assert.Equal(GameObject.Find("PointSensor").transform.position.z + 1, bullet.position.z, 3);
	}

	[Fact]
	public void HittingGlassBreaksItAndOffersOneContinue()
	{
		Play();
		GameObject pattern = GlassAhead();
		// Two frames bring the pattern's centre pane onto the camera. The player-hit clip plays,
		// two bursts appear whose shards take the current colour and move forward, the pattern
		// keeps one child, and the game pauses.
		Run(2f / 30f);
		Assert.Equal(Game._aPlayerHit, Game._gBtnSound.GetComponent<AudioSource>().clip);
		Force[] bursts = UnityEngine.Object.FindObjectsOfType<Force>();
		Assert.Equal(2, bursts.Length);
		Transform shard = bursts[0].transform.GetChild(0);
		Assert.Equal(RandomColorChange.instance.GetColor(), shard.GetComponent<Renderer>().material.color);
		Assert.True(shard.GetComponent<Rigidbody>().velocity.z >= 1);
		Assert.Equal(1, pattern.transform.childCount);
		Assert.True(Game.Ispaused());
		// A second hit brings up the continue offer and clears the earlier bursts.
		GlassAhead();
		Run(0.5f);
		Assert.Single(UnityEngine.Object.FindObjectsOfType<AskForContinue>());
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<Force>());
	}

	[Fact]
	public void ACustomBuildGoesStraightToGameOver()
	{
		ExternalInterfaceHandler.Instance.BuildType = eEXTERNAL_Build_Type.Custom;
		Play();
		// In a Custom build, a hit ends the game at once: no offer, and the GameOver screen loads.
		GlassAhead();
		Run(1);
		Assert.True(Game.GetGameOverStatus());
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<AskForContinue>());
		Assert.True(GameObject.Find("GameOver(Clone)") != null);
	}

	[Fact]
	public void CashPlayHitsClearThePatternsOrEndTheGame()
	{
		Scenes.GameMode = _GameMode.cashplay;
		Play();
		// In cash play, the first hit removes every pattern and pauses without ending the game.
		GlassAhead();
		Run(1f / 30f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Pattern"));
		Assert.True(Game.Ispaused() && !Game.GetGameOverStatus());
		Game.ResumeGame();
		// The second, nearer hit ends the game without loading the GameOver screen.
		GlassAhead(-9.42f);
		Run(1f / 30f);
		Assert.True(Game.GetGameOverStatus());
		Assert.True(GameObject.Find("GameOver(Clone)") == null);
	}

	[Fact]
	public void PassingAnObstacleIsHeardAndABulletHitIsLogged()
	{
		Play();
		GameObject coins = new GameObject("Coins");
		coins.AddComponent<BoxCollider>().isTrigger = true;
		coins.AddComponent<CoinSensor>();
		GameObject obstacle = new GameObject("Obstacle");
		obstacle.tag = "Obstacle";
		obstacle.AddComponent<BoxCollider>();
		System.IO.StringWriter log = new System.IO.StringWriter();
		// Console output is captured so that the collision log can be checked afterwards.
		Console.SetOut(log);
		try
		{
			Run(1f / 30f);
			// The bullet meets the pane in the next frame: it moves 1, the pattern 8/30 toward it.
			float pane = GameObject.FindGameObjectsWithTag("Pattern")[0].transform.position.z;
			// The gap of 1.25 closes in one frame, since 1 + 8/30 ≈ 1.27. Placing the bullet at x
			// 2 puts it on the pane's side of the axis.
			UnityEngine.Object.Instantiate(PlayAreaManager.instance._pBullet, new Vector3(2, 0, pane - 1.25f), Quaternion.identity);
			Run(0.2f);
		}
		finally
		{
			// Standard output is restored even if a step in the try block throws.
			Console.SetOut(new System.IO.StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		}
		// Passing the obstacle plays the pass-through clip, and the bullet hit writes "collision"
		// to the log.
		Assert.Equal(Game._aGlassPassThrough, Game._gEffects.GetComponent<AudioSource>().clip);
		Assert.Contains("collision", log.ToString());
	}

	[Fact]
	public void WatchingTheVideoResumesPlayAfterTheCountdown()
	{
		Play();
		// Five seconds takes the run past its countdown before the offer is made.
		Run(5);
		AskForContinue offer = Offer();
		Assert.True(Game._gEffects.GetComponent<AudioSource>().isPlaying && Game._gEffects.GetComponent<AudioSource>().clip == Game._aPopUp);
		GUITexture background = offer._BG.GetComponent<GUITexture>();
		Color before = background.color;
		// The offer background starts with the shared background colour and changes within 0.5 s.
		Assert.Equal(BGColorChange.instance.GetColor(), before);
		Run(0.5f);
		Assert.NotEqual(before, background.color);
		// "Yes" sends one video request. The offer then closes, and play resumes after a
		// countdown, within about 5 s.
		Click(Child(offer, "Yes"));
		Assert.Single(Requests("Show_Video_Ads"));
		Run(0.5f);
		Assert.True(offer == null);
		Assert.True(Game.Ispaused());
		Run(5);
		Assert.False(Game.Ispaused() || Game.GetGameOverStatus());
	}

	[Fact]
	public void TheOfferEndsTheGameOnNoEscapeTimeOrAnUnwatchedVideo()
	{
		foreach (string answer in new[] { "No", "Escape", "time", "false" })
		{
			// The engine is reset on every pass, and the video answer is set before the scene
			// loads.
			EngineHost.Reset();
			NativePlatform.VideoAnswer = answer;
			Play();
			AskForContinue offer = Offer();
			// "false" clicks Yes, but the video reports as unwatched; "time" lets the offer run
			// out.
			if (answer == "Escape")
				Press(KeyCode.Escape);
			else if (answer == "time")
				Run(5);
			else
				Click(Child(offer, answer == "No" ? "No" : "Yes"));
			Assert.True(Game.GetGameOverStatus(), answer);
			Run(0.5f);
			Assert.True(GameObject.Find("GameOver(Clone)") != null, answer);
		}
	}

	[Fact]
	public void GameOverSavesTheBestDistanceAndShowsTheScreen()
	{
		PlayAreaManager area = Play();
		// A low threshold of 10 switches to the high-speed clip within 3 s.
		area._MaxSpeedForSoundChange = 10;
		Run(3);
		Assert.Equal(Game._aHighSpeed, Game._gBG.GetComponent<AudioSource>().clip);
		// Declining ends the run: the joystick objects are removed, a distance over 20 is saved as
		// the best, and the slow clip returns.
		Click(Child(Offer(), "No"));
		Run(1);
		Assert.True(GameObject.Find("SingleJoystick(Clone)") == null && GameObject.Find("JoyBase(Clone)") == null);
		int distance = area.GetDistanceCrossed();
		Assert.True(distance > 20);
		Assert.Equal(distance, DataHandler.GetMaxDistanceCrossed());
		Assert.Equal(Game._aSlowSpeed, Game._gBG.GetComponent<AudioSource>().clip);
		area = Play();
		Assert.Equal(distance.ToString(), area._BestDistance.GetComponent<GUIText>().text);
		// Ending a fresh run whose distance is lower leaves the saved best as it was.
		Game.GameOver();
		Assert.Equal(distance, DataHandler.GetMaxDistanceCrossed());
	}

	[Fact]
	public void EscapePausesTheRunAndLeavesThePausedTimeOut()
	{
		PlayAreaManager area = Play();
		Run(1.5f);
		Assert.NotEmpty(GUI.DrawnRects);
		// Escape sends a full-screen ad request with data "2", pauses the game and stops all GUI
		// drawing.
		Press(KeyCode.Escape);
		Assert.Equal(new[] { "2" }, Requests("Show_FullScreen_Ads"));
		Assert.True(Game.Ispaused());
		Assert.Empty(GUI.DrawnRects);
		int distance = area.GetDistanceCrossed();
		float z = GameObject.FindGameObjectsWithTag("Pattern")[0].transform.position.z;
		// While paused, distance and pattern depth stay fixed, the countdown text stays blank and
		// the Pause screen stays up.
		Run(5);
		Assert.Equal(distance, area.GetDistanceCrossed());
		Assert.Equal(z, GameObject.FindGameObjectsWithTag("Pattern")[0].transform.position.z);
		Assert.Equal("", area._CountDown.GetComponent<GUIText>().text);
		Assert.True(GameObject.Find("Pause(Clone)") != null);
		DateTime start = Field<DateTime>(Game, "_GameStartTime");
		// Resuming moves _GameStartTime forward by at least the paused wall-clock time, here 100
		// ms.
		System.Threading.Thread.Sleep(100);
		Game.ResumeGame();
		Assert.True(Field<DateTime>(Game, "_GameStartTime") >= start.AddMilliseconds(100));
		// OnResume restarts the countdown, which shows "2" after 0.7 s.
		area.OnResume();
		Run(0.7f);
		Assert.Equal("2", area._CountDown.GetComponent<GUIText>().text);
	}

	[Fact]
	public void ScreensFadeInAndLoadOnlyAfterTheOneOnShowHasLeft()
	{
		Play();
		ScreenManager screens = Game._SubScreenManager;
		screens.LoadScreen("Pause");
		// The Pause screen starts in the Entering state with its item nearly transparent, and
		// within 0.4 s it is Settled at alpha 0.5.
		Run(1f / 30f);
		GUIItemsManager pause = GameObject.Find("Pause(Clone)").GetComponent<GUIItemsManager>();
		GUITexture item = pause.transform.GetChild(0).GetComponent<GUITexture>();
		Assert.Equal(eGUI_ITEMS_MANAGER_STATE.Entering, pause.State);
		Assert.True(item.color.a < 0.1f);
		Run(0.4f);
		Assert.Equal(eGUI_ITEMS_MANAGER_STATE.Settled, pause.State);
		Assert.Equal(0.5f, item.color.a, 3);
		// GameOver is queued behind the Pause screen: after 0.1 s Pause is still there and
		// GameOver is not. After a further 0.4 s Pause is gone and GameOver is loaded.
		screens.LoadScreen("GameOver");
		Run(0.1f);
		Assert.True(pause != null && GameObject.Find("GameOver(Clone)") == null);
		Run(0.4f);
		Assert.True(pause == null && GameObject.Find("GameOver(Clone)") != null);
	}

	[Fact]
	public void ADoorLoadsTheStoredScreenAndClosesItsManager()
	{
		Play();
		GameObject menu = new GameObject("Menu");
		// Both screens are kept inactive, so they do nothing until a ScreenManager instantiates
		// them.
		menu.SetActive(false);
		menu.AddComponent<GUIItemsManager>();
		GameObject.Find("ScreenManager").GetComponent<ScreenManager>()._Screens = new[] { menu };
		GameObject door = new GameObject("Door");
		door.SetActive(false);
		door.AddComponent<Door>();
		GameObject doors = new GameObject("Doors");
		doors.AddComponent<ScreenManager>()._Screens = new[] { door };
		// The door reads the screen name stored on GameManager, loads "Menu" through the scene's
		// ScreenManager, and its own manager "Doors" is destroyed.
		Game.SetScreenToLoad("Menu");
		doors.GetComponent<ScreenManager>().LoadScreen("Door");
		Run(1);
		Assert.True(GameObject.Find("Menu(Clone)") != null);
		Assert.True(doors == null && GameObject.Find("Door(Clone)") == null);
	}
}
