/*
 * Tests single gameplay and GUI components on the simulated engine that GameTest sets up. Each
 * test either loads the test scene with Play or builds a bare GameObject, sets its public fields
 * while it is inactive, activates it and then steps time. The asserts read back transforms,
 * materials, audio clips, saved preferences, requests sent to NativePlatform and the rects
 * recorded in GUI.DrawnRects. Timings rest on Run's fixed 1/30 s frames: t seconds become
 * ceil(30·t) frames, and the tolerances in the asserts absorb overshoot of up to one frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ComponentTests : GameTest
{
	/// <summary>
	/// Returns a new object that starts inactive. Components added to it can then have their fields
	/// set before they first run, which happens when the test calls SetActive(true).
	/// </summary>
	static GameObject Inactive(string name)
	{
		GameObject lObj = new GameObject(name);
		lObj.SetActive(false);
		return lObj;
	}

	/// <summary>
	/// Gives the signed shortest turn from one angle to another, in [-180, 180). C# % keeps the
	/// sign of the dividend, so adding 540 makes the value positive before the second modulo. From
	/// 350 to 10 this gives 20, and from 10 to 350 it gives -20.
	/// </summary>
	static float Turn(float from, float to)
	{
		return ((to - from) % 360 + 540) % 360 - 180;
	}

	/// <summary>
	/// Snaps an angle to the nearest multiple of 90 and folds 360 back to 0. For example, 359.7
	/// gives Round(3.9967) = 4, then 360, then 0.
	/// </summary>
	static double Quarter(float angle)
	{
		return System.Math.Round(angle / 90) * 90 % 360;
	}

	[Fact]
	public void SoundsMuteAndPlayTheClipChosenByName()
	{
		// Play loads the scene, so the three AudioSources read here belong to the GameManager
		// objects.
		Play();
		GameManager lGame = GameManager.instance;
		AudioSource lBG = lGame._gBG.GetComponent<AudioSource>(), lBtn = lGame._gBtnSound.GetComponent<AudioSource>();
		AudioSource lEffects = lGame._gEffects.GetComponent<AudioSource>();
		lGame.Mute();
		Assert.True(lBG.mute && lEffects.mute && lBtn.mute);
		lGame.UnMute();
		Assert.False(lBG.mute || lEffects.mute || lBtn.mute);
		lGame.PlayFastBGSound();
		Assert.Same(lGame._aHighSpeed, lBG.clip);
		lGame.PlayBGSound();
		Assert.Same(lGame._aSlowSpeed, lBG.clip);
		Assert.True(lBG.isPlaying);
		// Button sounds are picked by name: "Button" selects _aBtnSound, and "GlassBreak" selects
		// the player-hit clip on the same source.
		lGame.PlayBtnSound("Button");
		Assert.Same(lGame._aBtnSound, lBtn.clip);
		lGame.PlayBtnSound("GlassBreak");
		Assert.Same(lGame._aPlayerHit, lBtn.clip);
		Assert.True(lBtn.isPlaying);
		// Each effect name is paired with the clip that the shared effects source must hold and be
		// playing after the call.
		foreach ((string lName, AudioClip lClip) in new[] { ("Bullet", lGame._aBullet), ("BulletHit", lGame._aBulletHit), ("PassThrough", lGame._aGlassPassThrough), ("PopUp", lGame._aPopUp) })
		{
			lGame.PlayEffectSound(lName);
			Assert.Same(lClip, lEffects.clip);
			Assert.True(lEffects.isPlaying);
		}
	}

	[Fact]
	public void GameCentreRatingAndAdsFlagGoToTheNativeSide()
	{
		Play();
		GameManager lGame = GameManager.instance;
		// Each submission reaches NativePlatform as one request whose data is the number as text.
		lGame.SubmitScoreToGameCentre(1234);
		lGame.SubmitAchivementToGameCentre(3);
		Assert.Equal("1234", Assert.Single(Requests("Send_Score")));
		Assert.Equal("3", Assert.Single(Requests("Send_Achievement")));
		// The rating request count must equal i / 5 in integer division. Calls 1 to 4 send
		// nothing, call 5 sends the first request and call 10 sends the second.
		for (int i = 1; i <= 10; i++)
		{
			lGame.UpdatePlayTimes();
			Assert.Equal(i / 5, Requests("RateApplication").Count);
		}
		lGame.SetIsAdsRemoved();
		Assert.Equal(1, DataHandler.GetIsAdsRemoved());
	}

	[Fact]
	public void SavedDataReadsBackAddsCoinsAndKeepsAchievementsApart()
	{
		// There is no Play here, so the first-launch defaults are never written; the coin total
		// therefore starts from zero.
		DataHandler.SetSoundStatus("SoundOff");
		DataHandler.SetOverallHighScore(4321);
		DataHandler.SetMaxAttainedSpeed(350);
		DataHandler.SetDistanceCrossed(777);
		DataHandler.SetSensitivity(7.5f);
		DataHandler.SetAllAchievementAchieved(1);
		Assert.Equal("SoundOff", DataHandler.GetSoundStatus());
		Assert.Equal(4321, DataHandler.GetOverallHighScore());
		Assert.Equal(350, DataHandler.GetMaxSpeed());
		Assert.Equal(777, DataHandler.GetMaxDistanceCrossed());
		Assert.Equal(7.5f, DataHandler.GetSensitivity());
		Assert.Equal(1, DataHandler.GetAllAchievementAchieved());
		// UpdateCoinsValue adds a signed amount: 0 + 1000 - 300 = 700.
		DataHandler.UpdateCoinsValue(1000);
		DataHandler.UpdateCoinsValue(-300);
		Assert.Equal(700, DataHandler.GetCoinsValue());
		// Achievement flags are kept per index under the key "Achievement" plus that index.
		// Setting index 2 leaves index 1 at 0.
		DataHandler.SetIsAchievementAchieved(2, 1);
		Assert.Equal(1, DataHandler.GetIsAchievementAchieved(2));
		Assert.Equal(0, DataHandler.GetIsAchievementAchieved(1));
		Assert.Equal(1, PlayerPrefs.GetInt("Achievement2"));
	}

	[Fact]
	public void TunnelAndGlassStartAtQuarterTurns()
	{
		HashSet<double> lTunnel = new HashSet<double>(), lGlass = new HashSet<double>();
		// Forty seeds, each with a fresh scene, must together produce all four quarter turns. A
		// start that skipped a quarter, or landed off one, would make the sets unequal.
		for (int lSeed = 0; lSeed < 40; lSeed++)
		{
			Random.InitState(lSeed);
			Play();
			// The tunnel angle, rounded to whole degrees, must itself be a multiple of 90. The
			// panes are only snapped with Quarter before they are collected.
			lTunnel.Add(System.Math.Round(GameObject.Find("Tunnel").transform.eulerAngles.z) % 360);
			foreach (MenuBtnRotation lPane in Object.FindObjectsOfType<MenuBtnRotation>())
				lGlass.Add(Quarter(lPane.transform.eulerAngles.z));
		}
		HashSet<double> lQuarters = new HashSet<double> { 0, 90, 180, 270 };
		Assert.Equal(lQuarters, lTunnel);
		Assert.Equal(lQuarters, lGlass);
	}

	[Fact]
	public void TunnelSpinsUnlessPausedAndChangesAndScrollsItsTexture()
	{
		// Turn is used for the comparison so that a spin across 0/360 still measures as about 2
		// degrees over Run(2), which is 60 frames.
		Play();
		Transform lTunnel = GameObject.Find("Tunnel").transform;
		Material lMaterial = lTunnel.GetComponent<Renderer>().material;
		float lStart = lTunnel.eulerAngles.z;
		RandomColorChange.instance.ChangeTunnelTex();
		Run(2);
		// speed 8 -> 1 degree a second; from 0 and 270 it turns up, from 90 and 180 down
		float lDirection = Quarter(lStart) == 0 || Quarter(lStart) == 270 ? 1 : -1;
		Assert.InRange(Turn(lStart, lTunnel.eulerAngles.z) * lDirection, 1.9f, 2.1f);
		// While paused, both the spin and the texture scroll must stay exactly where they were.
		GameManager.instance.PauseGame();
		float lAngle = lTunnel.eulerAngles.z, lOffset = lMaterial.mainTextureOffset.y;
		Run(1);
		Assert.Equal(lAngle, lTunnel.eulerAngles.z);
		Assert.Equal(lOffset, lMaterial.mainTextureOffset.y);
		GameManager.instance.ResumeGame();
		// That is ten frames after resuming. The offset must rise by 0.1, a scroll rate of 0.3 per
		// second at the starting speed.
		Run(10f / 30f);
		Assert.Equal(lOffset + 0.1f, lMaterial.mainTextureOffset.y, 0.0001f);
		HashSet<Texture> lShown = new HashSet<Texture>();
		// Sixty random picks must show every texture in the tunnel's _TunnelTex list and no other
		// texture. The set equality checks both.
		for (int i = 0; i < 60; i++)
		{
			RandomColorChange.instance.ChangeTunnelTex();
			lShown.Add(lMaterial.mainTexture);
		}
		Assert.Equal(new HashSet<Texture>(lTunnel.GetComponent<tunnel>()._TunnelTex), lShown);
	}

	[Fact]
	public void NewObstaclesTakeTheCurrentColour()
	{
		Play();
		// The panes that already exist are taken first, so that Except leaves only the panes of
		// the new pattern.
		MenuBtnRotation[] lOld = Object.FindObjectsOfType<MenuBtnRotation>();
		RandomColorChange.instance.UpdateColorChange();
		PlayAreaManager.instance.CreatePatern();
		// One frame lets the new pattern's panes take their material colour.
		Run(1f / 30f);
		Color lColour = RandomColorChange.instance.GetColor();
		Assert.Contains(lColour, RandomColorChange.instance._Colors);
		MenuBtnRotation[] lNew = Object.FindObjectsOfType<MenuBtnRotation>().Except(lOld).ToArray();
		Assert.NotEmpty(lNew);
		Assert.All(lNew, p => Assert.Equal(lColour, p.GetComponent<Renderer>().material.color));
	}

	[Fact]
	public void FlipBookChangesFrameEveryFrameTime()
	{
		// The frame list and frame time are set before activation, so the animation starts from
		// frame 0.
		GameObject lObj = Inactive("FlipBook");
		Renderer lRenderer = lObj.AddComponent<Renderer>();
		TextureAnimation lAnimation = lObj.AddComponent<TextureAnimation>();
		lAnimation._tFrames = new[] { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
		lAnimation._fFrameTime = 0.5f;
		lObj.SetActive(true);
		List<float> lTimes = new List<float> { Time.time };
		Texture lShown = lRenderer.material.mainTexture;
		// This steps one frame at a time and records each texture change. The nth change must show
		// frame n mod 3, and consecutive changes must be 15 or 16 frames apart (0.5 to 0.533 s).
		for (int i = 0; i < 100; i++)
		{
			EngineHost.Step(1f / 30f);
			if (lRenderer.material.mainTexture == lShown)
				continue;
			lShown = lRenderer.material.mainTexture;
			Assert.Same(lAnimation._tFrames[lTimes.Count % 3], lShown);
			lTimes.Add(Time.time);
		}
		// 100 frames last about 3.33 s, so six changes happen, at 0.5 s intervals; with the
		// starting time that makes 7 entries.
		Assert.Equal(7, lTimes.Count);
		for (int i = 1; i < lTimes.Count; i++)
			Assert.InRange(lTimes[i] - lTimes[i - 1], 0.49f, 0.54f);
	}

	[Fact]
	public void ParticlesComeDriftSpinAndGoAndUICameraFitsHeight()
	{
		Play();
		// The UI camera's orthographic size follows the screen height: 768 / 200 = 3.84.
		Assert.Equal(768 / 200f, GameObject.Find("UICamera").GetComponent<Camera>().orthographicSize);
		GameObject lParticle = Inactive("Particle");
		lParticle.AddComponent<Renderer>();
		RandomEffect lEffect = lParticle.AddComponent<RandomEffect>();
		lEffect._LifeTime = 2;
		lEffect._MakeItMoving = lEffect._MakeItRotating = true;
		lEffect._xIncValue = lEffect._xDecValue = lEffect._yIncValue = lEffect._yDecValue = 1;
		GameObject lObj = Inactive("Effects");
		RandomEffectManager lManager = lObj.AddComponent<RandomEffectManager>();
		lManager._MaxParticles = 10;
		lManager._Delay = 1;
		lManager._pParticle = lParticle;
		lObj.SetActive(true);
		// _Delay is 1, so the next particle is expected only about a second later.
		Run(1f / 30f);
		RandomEffect[] lFirst = Object.FindObjectsOfType<RandomEffect>();
		Assert.Equal(2, lFirst.Length);
		Vector3 lPosition = lFirst[0].transform.position;
		float lAngle = lFirst[0].transform.eulerAngles.z;
		Run(0.5f);
		Assert.Equal(2, Object.FindObjectsOfType<RandomEffect>().Length);
		Assert.NotEqual(lPosition, lFirst[0].transform.position);
		Assert.NotEqual(lAngle, lFirst[0].transform.eulerAngles.z);
		// By about 1.53 s, one more particle has been spawned.
		Run(1);
		Assert.Equal(3, Object.FindObjectsOfType<RandomEffect>().Length);
		// _LifeTime is 2, so by about 2.53 s both first particles are destroyed. Unity's
		// overloaded == reports a destroyed object as null.
		Run(1);
		Assert.True(lFirst[0] == null && lFirst[1] == null);
		Assert.Equal(2, Object.FindObjectsOfType<RandomEffect>().Length);
	}

	[Fact]
	public void ButtonPulsesUntilStopped()
	{
		GameObject lButton = new GameObject("Button");
		lButton.transform.localScale = new Vector3(2, 2, 1);
		ButtonAnimation lPulse = lButton.AddComponent<ButtonAnimation>();
		// From a base scale of 2, the pulse reaches 2.4 after each odd second and returns to 2
		// after each even one, within 0.03.
		lPulse.StartAnimation();
		for (int i = 0; i < 4; i++)
		{
			Run(1);
			Assert.Equal(i % 2 == 0 ? 2.4f : 2f, lButton.transform.localScale.x, 0.03f);
		}
		Run(0.5f);
		// Stopping halfway through a pulse leaves the scale fixed from the next frame on; it does
		// not snap back to 2.
		lPulse.stopAnimation();
		Run(1f / 30f);
		Vector3 lScale = lButton.transform.localScale;
		Run(1);
		Assert.Equal(lScale, lButton.transform.localScale);
	}

	[Fact]
	public void FadeBringsAlphaToOne()
	{
		GameObject lObj = Inactive("Fading");
		Material lMaterial = lObj.AddComponent<Renderer>().material;
		lMaterial.color = new Color(1, 0, 0, 0);
		lObj.AddComponent<FadingScript>()._FadeSpeed = 0.5f;
		lObj.SetActive(true);
		// At 0.25 s the fade must be about halfway, and by 0.6 s alpha must be exactly 1. No
		// CAction component may remain after that.
		Run(0.25f);
		Assert.InRange(lMaterial.color.a, 0.3f, 0.7f);
		Run(0.35f);
		Assert.Equal(new Color(1, 0, 0, 1), lMaterial.color);
		Assert.Empty(Object.FindObjectsOfType<CAction>());
	}

	[Fact]
	public void GrowInReachesItsScale()
	{
		GameObject lObj = Inactive("Grow");
		lObj.transform.localScale = new Vector3(2, 4, 1);
		lObj.AddComponent<OneTimeScaling>()._StartScaleValue = new Vector3(0.5f, 0.5f, 1);
		lObj.SetActive(true);
		Run(1f / 30f);
		// one frame at rate 10 closes a third of the way from 1 to 2
		Assert.Equal(4f / 3, lObj.transform.localScale.x, 0.001f);
		// Each frame closes a third of the remaining gap, so after 60 more frames only about
		// (2/3)^60 of it is left.
		Run(2);
		Assert.InRange((lObj.transform.localScale - new Vector3(2, 4, 1)).magnitude, 0, 0.0001f);
	}

	[Fact]
	public void ScorePopUpMovesScalesFadesThenGoes()
	{
		GameObject lObj = Inactive("Score");
		Material lMaterial = lObj.AddComponent<GUIText>().material;
		ScoreText lScore = lObj.AddComponent<ScoreText>();
		lScore._EndPos = new Vector3(0.5f, 0.8f, 0);
		lScore._EndScale = new Vector2(2, 2);
		lObj.SetActive(true);
		// One second and one frame bring the text to _EndPos and to _EndScale, with a z scale of
		// 1.
		Run(1 + 1f / 30f);
		Assert.Equal(new Vector3(0.5f, 0.8f, 0), lObj.transform.position);
		Assert.Equal(new Vector3(2, 2, 1), lObj.transform.localScale);
		// After arriving, the text fades out: about half alpha 0.5 s later, zero 1.1 s later, and
		// then the object is destroyed.
		Run(0.5f);
		Assert.InRange(lMaterial.color.a, 0.3f, 0.7f);
		Run(0.6f);
		Assert.Equal(0, lMaterial.color.a);
		Assert.True(lObj == null);
		// replayed mid-entry: waits its start delay, then enters again
		GameObject lAgain = Inactive("Score");
		lAgain.AddComponent<GUIText>();
		ScoreText lReplay = lAgain.AddComponent<ScoreText>();
		lReplay._EndPos = new Vector3(0.5f, 0.8f, 0);
		lAgain.SetActive(true);
		Run(1f / 30f);
		// This replays the animation one frame into the entry. After 2 s and one frame the object
		// still exists and stands at _EndPos.
		lReplay.beginAnimationWithCallBack();
		Run(2 + 1f / 30f);
		Assert.True(lAgain != null);
		Assert.Equal(new Vector3(0.5f, 0.8f, 0), lAgain.transform.position);
	}

	[Fact]
	public void EachEasingEndsOnItsTarget()
	{
		// Every action type is tried with both EaseIn and EaseOut on a fresh object.
		foreach (EaseActionType lAction in System.Enum.GetValues(typeof(EaseActionType)))
		{
			foreach (EaseType lEase in new[] { EaseType.EaseIn, EaseType.EaseOut })
			{
				GameObject lObj = Inactive("Trophy");
				lObj.AddComponent<GUITexture>();
				Trophy lTrophy = lObj.AddComponent<Trophy>();
				lTrophy._actionType = lAction;
				lTrophy._easeType = lEase;
				lTrophy._EndPos = new Vector3(0.3f, 0.7f, 0);
				lTrophy._EndScale = new Vector2(2, 3);
				lTrophy._duration = 0.5f;
				lObj.SetActive(true);
				// EaseNone must place the object in its first frame. The other types must arrive
				// within _duration (0.5 s) plus one frame, exactly on _EndPos and _EndScale.
				Run(lAction == EaseActionType.EaseNone ? 1f / 30f : 0.5f + 1f / 30f);
				Assert.Equal(new Vector3(0.3f, 0.7f, 0), lObj.transform.position);
				Assert.Equal(new Vector3(2, 3, 1), lObj.transform.localScale);
			}
		}
		// replayed after its entry: waits its start delay, then enters again
		GameObject lAgain = Inactive("Trophy");
		lAgain.AddComponent<GUITexture>();
		Trophy lReplay = lAgain.AddComponent<Trophy>();
		lReplay._EndPos = new Vector3(0.3f, 0.7f, 0);
		lAgain.SetActive(true);
		Run(1 + 1f / 30f);
		// The object is moved back to the origin, so only the replay can bring it to _EndPos
		// again.
		lAgain.transform.position = Vector3.zero;
		lReplay.beginAnimationWithCallBack();
		Run(2 + 1f / 30f);
		Assert.True(lAgain != null);
		Assert.Equal(new Vector3(0.3f, 0.7f, 0), lAgain.transform.position);
	}

	[Fact]
	public void CameraShakesThreeTimesAndReturns()
	{
		Play();
		// Pausing keeps the run from moving the camera, so any x offset seen comes from the shake
		// alone.
		GameManager.instance.PauseGame();
		Transform lCamera = GameObject.Find("Main Camera").transform;
		Sensor lSensor = lCamera.GetComponent<Sensor>();
		Vector3 lStart = lCamera.position;
		lSensor.AniamteCamera();
		// The shake's helper object is read through reflection, so the test can check that it is
		// gone when the shake ends.
		GameObject lHelper = Field<GameObject>(lSensor, "mAnimationsObj");
		int lRight = 0, lLeft = 0;
		float lLast = 0;
		// Over 45 frames (1.5 s), each arrival at +0.2 or -0.2 is counted once; a frame that stays
		// at the same offset does not count again. The exact comparisons require the offsets to
		// land exactly on ±0.2.
		for (int i = 0; i < 45; i++)
		{
			Run(1f / 30f);
			float lX = lCamera.position.x - lStart.x;
			lRight += lX == 0.2f && lLast != 0.2f ? 1 : 0;
			lLeft += lX == -0.2f && lLast != -0.2f ? 1 : 0;
			lLast = lX;
		}
		Assert.Equal(3, lRight);
		Assert.Equal(3, lLeft);
		Assert.Equal(lStart, lCamera.position);
		Assert.True(lHelper == null);
	}

	[Fact]
	public void MeshSplitsIntoTrianglesThatGo()
	{
		GameObject lObj = Inactive("Quad");
		lObj.AddComponent<MeshFilter>().mesh = new Mesh
		{
			vertices = new[] { new Vector3(0, 0, 0), new Vector3(0, 1, 0), new Vector3(1, 1, 0), new Vector3(1, 0, 0) },
			normals = new Vector3[4],
			uv = new Vector2[4],
			triangles = new[] { 0, 1, 2, 0, 2, 3 },
		};
		Color lColour = new Color(0, 1, 0, 1);
		lObj.AddComponent<MeshRenderer>().material.color = lColour;
		// The quad has two triangles, so exactly "Triangle 0" and "Triangle 1" are expected, each
		// carrying the source colour.
		lObj.AddComponent<SplitMeshIntoTriangles>();
		lObj.SetActive(true);
		Run(1f / 30f);
		GameObject[] lTriangles = { GameObject.Find("Triangle 0"), GameObject.Find("Triangle 1") };
		Assert.All(lTriangles, t => Assert.Equal(lColour, t.GetComponent<MeshRenderer>().material.color));
		// The source object must be gone within 0.25 s while the triangles remain. Three seconds
		// later the triangles are gone too.
		Run(0.25f);
		Assert.True(lObj == null);
		Assert.All(lTriangles, t => Assert.True(t != null));
		Run(3);
		Assert.All(lTriangles, t => Assert.True(t == null));
	}

	[Fact]
	public void FillBarMovesTowardItsValueAndHidesWhilePaused()
	{
		GameObject lObj = new GameObject("Fill");
		lObj.transform.position = new Vector3(0.5f, 0.5f, 0);
		lObj.transform.localScale = new Vector3(0.5f, 0.1f, 1);
		GUIFillBar lFill = lObj.AddComponent<GUIFillBar>();
		lFill._BackRoundTex = lFill._Fill = lFill._TopFrame = new Texture2D(1, 1);
		lFill.UpdateFillValue(0.5f);
		// The bar's value is set before the entry completes. The drawn fill then moves toward 0.5
		// from its start.
		lFill.OnEntryAnimationCompleted();
		Run(5);
		// 0.02 a second for 5 s of a 512 px bar; a frame is 0.34 px
		Assert.Equal(51.2f, GUI.DrawnRects[0].width, 0.35f);
		// During the paused frame nothing is drawn, and drawing returns one frame after resuming.
		lFill.OnPause();
		Run(1f / 30f);
		Assert.Empty(GUI.DrawnRects);
		lFill.OnResume();
		Run(1f / 30f);
		Assert.NotEmpty(GUI.DrawnRects);
	}

	[Fact]
	public void SensitivitySliderShowsFollowsAndSavesItsValue()
	{
		Play();
		// The value is saved before the slider exists; finishing the entry loads it into
		// _hSbarValue.
		DataHandler.SetSensitivity(3);
		GameObject lObj = new GameObject("Slider");
		lObj.transform.position = new Vector3(0.5f, 0.5f, 0);
		lObj.transform.localScale = new Vector3(0.5f, 0.2f, 1);
		GUISliderBar lSlider = lObj.AddComponent<GUISliderBar>();
		lSlider._Tumb = new GUIStyle();
		lSlider._BackRoundTex = lSlider._Fill = lSlider._BtnTex = lSlider._TopFrame = new Texture2D(1, 1);
		lSlider.OnEntryAnimationCompleted();
		Assert.Equal(3, lSlider._hSbarValue);
		// the slider spans GUI x 301.7 to 698.6 and y 333.2 to 410
		Input.SetMousePosition(new Vector3(690, 768 - 370, 0));
		Input.SetMouseButton(0, true);
		Run(2f / 30f);
		float lValue = lSlider._hSbarValue;
		Assert.InRange(lValue, 9.5f, 10);
		// Finishing the exit saves the value and sets the player speed to 0.5 + v / 10 × 4.5,
		// which ranges from 0.5 at 0 to 5 at 10.
		lSlider.OnExitAnimationCompleted();
		Assert.Equal(lValue, DataHandler.GetSensitivity());
		Assert.Equal(0.5f + lValue / 10 * 4.5f, PlayerControl.instance._PlayerMoveSpeed, 0.0001f);
		// after the exit a drag moves it no more
		Input.SetMousePosition(new Vector3(400, 768 - 370, 0));
		Run(1f / 30f);
		Assert.Equal(lValue, lSlider._hSbarValue);
	}

	[Fact]
	public void ProgressSliderFollowsADragAndDrawsItsShare()
	{
		// Doubling 1024x768 doubles every rect. The frame at (100, 100, 400, 50) is drawn at (200,
		// 200, 800, 100), and the fill width is 800 × value / 10.
		Screen.SetResolution(2048, 1536, false);
		GameObject lObj = new GameObject("Volume");
		GUIProgressBarSlider lBar = lObj.AddComponent<GUIProgressBarSlider>();
		lBar.frameGUIStyle = new GUIStyle();
		lBar.thumbGUIStyle = new GUIStyle();
		lBar.foreGroundRect = lBar.frameRect = new Rect(100, 100, 400, 50);
		lBar.thumbRect = new Rect(0, 0, 40, 40);
		// the middle of the frame, (300, 125) on 1024x768, doubled
		Input.SetMousePosition(new Vector3(600, 1536 - 250, 0));
		Input.SetMouseButton(0, true);
		Run(2f / 30f);
		Assert.InRange(lBar.hSbarValue, 4.9f, 5.1f);
		Assert.Equal(new Rect(200, 200, 800 * lBar.hSbarValue / 10, 100), GUI.DrawnRects[0]);
	}

	[Fact]
	public void SwipeFollowsThePointerAndRecordsTheDrag()
	{
		GameObject lCamera = new GameObject("Main Camera");
		lCamera.tag = "MainCamera";
		lCamera.AddComponent<Camera>();
		// The camera sits 10 units in front of the origin, which is where the distance in the
		// target is measured from.
		lCamera.transform.position = new Vector3(0, 0, -10);
		GameObject lObj = new GameObject("Swipe");
		lObj.transform.localScale = new Vector3(3, 3, 3);
		lObj.AddComponent<Renderer>();
		Swipe lSwipe = lObj.AddComponent<Swipe>();
		Input.SetMousePosition(new Vector3(512, 384, 0));
		Input.SetMouseButton(0, true);
		Run(1f / 30f);
		Input.SetMousePosition(new Vector3(512, 484, 0));
		// 100 px above the centre, 10 units ahead at a 60 degree field of view
		float lTarget = 100f / 384 * 10 * Mathf.Sin(Mathf.PI / 6) / Mathf.Cos(Mathf.PI / 6);
		Run(1f / 30f);
		// After one frame the object has only moved part of the way up; after one more second it
		// is within 0.02 of the target, about 1.503.
		Assert.InRange(lObj.transform.position.y, 0.1f, lTarget / 2);
		Run(1);
		Assert.Equal(lTarget, lObj.transform.position.y, 0.02f);
		// On release, the swipe records the unit direction (0, 1) and the distance moved, which
		// equals the target height.
		Input.SetMouseButton(0, false);
		Run(1f / 30f);
		Assert.Equal(0, lSwipe.mvdirection.x, 0.0001f);
		Assert.Equal(1, lSwipe.mvdirection.y, 0.0001f);
		Assert.Equal(lTarget, lSwipe.mfMoveddistance, 0.001f);
	}
}
