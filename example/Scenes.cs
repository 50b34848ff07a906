/*
 * Builds the scenes the host loads by name: a splash scene, and a game scene with its prefabs,
 * cameras, managers, tunnel, play area and player. Every root object is created inactive and wired
 * through public fields first. The game scene then activates its live roots in one fixed order at
 * the end. Objects left out of that order stay inactive and are handed to managers as prefabs.
 * Small helpers add the children, colliders, textures, texts, buttons and sounds that the scripts
 * look up.
 */
using UnityEngine;

public static class Scenes
{
	// The mode a menu would set before loading TestScene.
	public static _GameMode GameMode = _GameMode.normal;

	/// <summary>
	/// Main calls this before its first LoadScene; the names given here are the ones LoadScene is
	/// passed.
	/// </summary>
	public static void Register()
	{
		EngineHost.RegisterScene("StartScene", BuildStartScene);
		EngineHost.RegisterScene("TestScene", BuildTestScene);
	}

	// StartScene: the splash
	static void BuildStartScene()
	{
		GameObject lStart = Root("StartScene", Vector3.zero);
		lStart.AddComponent<StartScene>()._Splash = new Texture2D(1, 1);
		// Activated only after _Splash is assigned, so the component never wakes without its
		// texture.
		lStart.SetActive(true);
	}

	static void BuildTestScene()
	{
		// Prefabs
		GameObject lBrokenGlass = Root("BrokenGlass", new Vector3(0, 0, -9));
		lBrokenGlass.AddComponent<Force>();
		// Four shards on a 2x2 grid one unit apart; integer division sets y, so i=0..3 give
		// (-0.5,-0.5), (0.5,-0.5), (-0.5,0.5) and (0.5,0.5).
		for(int i = 0; i < 4; i++)
		{
			GameObject lShard = Child(lBrokenGlass, "Shard", new Vector3(i % 2 - 0.5f, i / 2 - 0.5f, 0));
			AddRenderer(lShard);
			lShard.AddComponent<Rigidbody>();
		}

		GameObject lJoyStick = Root("SingleJoystick", new Vector3(0.8f, 0.2f, 0));
		AddTexture(lJoyStick, new Rect(0, 0, 100, 100));
		lJoyStick.AddComponent<CustomJoyStick>().alphaValue = 0.5f;

		GameObject lJoyBase = Root("JoyBase", Vector3.zero);
		AddTexture(lJoyBase, new Rect(0, 0, 150, 150));

		GameObject lBullet = Root("Bullet", Vector3.zero);
		// A solid box, unlike the camera's and the patterns' trigger boxes; the bullet moves at 30
		// units a second along +z.
		AddBox(lBullet, new Vector3(0.2f, 0.2f, 0.2f), false);
		lBullet.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 30);
		lBullet.AddComponent<collision>();

		GameObject lPause = Root("Pause", Vector3.zero);
		lPause.AddComponent<GUIItemsManager>();
		// GUITexture places the image at its position times the screen size plus the inset, so
		// (-100,-50,200,100) at (0.5,0.5) centres a 200x100 image.
		AddTexture(Child(lPause, "Paused", new Vector3(0.5f, 0.5f, 0)), new Rect(-100, -50, 200, 100));

		GameObject lGameOver = Root("GameOver", Vector3.zero);
		lGameOver.AddComponent<GUIItemsManager>();
		AddText(lGameOver, "Text", new Vector3(0.5f, 0.5f, 0), "Game Over");

		GameObject lAskForContinue = Root("AskForContinue", Vector3.zero);
		AskForContinue lAsk = lAskForContinue.AddComponent<AskForContinue>();
		lAsk._BG = Child(lAskForContinue, "BG", Vector3.zero);
		AddTexture(lAsk._BG, new Rect(0, 0, 1024, 768));
		// Yes and No are children of the AskForContinue root, so a click on either goes to the
		// nearest GUIItemsManager above it.
		AddButton(lAskForContinue, "Yes", new Vector3(0.4f, 0.5f, 0), new Rect(-50, -25, 100, 50));
		AddButton(lAskForContinue, "No", new Vector3(0.6f, 0.5f, 0), new Rect(-50, -25, 100, 50));

		// Main Camera
		GameObject lCamera = Root("Main Camera", Vector3.zero);
		// Camera.main returns the active object that has this tag and a Camera, so scripts get
		// this camera from it.
		lCamera.tag = "MainCamera";
		lCamera.AddComponent<Camera>();
		lCamera.AddComponent<Sensor>()._pBrokenGlass = lBrokenGlass;
		// The camera carries a trigger box and a Rigidbody; its Sensor gets the broken-glass
		// prefab, and a PointSensor child sits 0.5 units ahead.
		AddBox(lCamera, new Vector3(0.5f, 0.5f, 0.5f), true);
		lCamera.AddComponent<Rigidbody>();
		Child(lCamera, "PointSensor", new Vector3(0, 0, 0.5f)).AddComponent<SecodarySensor>();

		// GameManager
		GameObject lGameManagerObj = Root("GameManager", Vector3.zero);
		GameManager lGameManager = lGameManagerObj.AddComponent<GameManager>();
		// Each AddSound makes its own child with an AudioSource, so the three sound channels are
		// separate objects.
		lGameManager._gBG = AddSound(lGameManagerObj, "BGSound");
		lGameManager._gEffects = AddSound(lGameManagerObj, "Effects");
		lGameManager._gBtnSound = AddSound(lGameManagerObj, "BtnSound");
		lGameManager._aSlowSpeed = new AudioClip();
		lGameManager._aHighSpeed = new AudioClip();
		lGameManager._aBtnSound = new AudioClip();
		lGameManager._aBulletHit = new AudioClip();
		lGameManager._aGlassPassThrough = new AudioClip();
		lGameManager._aPopUp = new AudioClip();
		lGameManager._aBullet = new AudioClip();
		lGameManager._aPlayerHit = new AudioClip();
		lGameManager._TimeForAskToContinue = 5;
		// Copied once at build time, so Scenes.GameMode must be set before TestScene loads for the
		// change to count.
		lGameManager.GameMode = GameMode;

		// UICamera
		GameObject lUICamera = Root("UICamera", Vector3.zero);
		lUICamera.AddComponent<Camera>();
		lUICamera.AddComponent<CameraManager>();

		// Tunnel and colours
		GameObject lTunnelObj = Root("Tunnel", Vector3.zero);
		tunnel lTunnel = lTunnelObj.AddComponent<tunnel>();
		lTunnel._TunnelTex = new Texture[] { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
		lTunnel._RotationSpeed = 1;
		lTunnel._RotationAngle = 90;
		AddRenderer(lTunnelObj);
		lTunnelObj.AddComponent<TilingAnimation>();
		RandomColorChange lColorChange = lTunnelObj.AddComponent<RandomColorChange>();
		lColorChange._Colors = new Color[] { new Color(1, 0, 0, 1), new Color(0, 1, 0, 1), new Color(0, 0, 1, 1), new Color(1, 1, 0, 1) };
		// RandomColorChange forwards ChangeTunnelTex to this tunnel, and UpdateColorChange picks
		// at random from the four colours above.
		lColorChange._Tunnel = lTunnel;

		GameObject lBGColor = Root("BGColorChange", Vector3.zero);
		BGColorChange lBGColorChange = lBGColor.AddComponent<BGColorChange>();
		lBGColorChange._Colors = new Color[] { new Color(0, 0, 0, 1), new Color(0.2f, 0, 0.4f, 1), new Color(0, 0.3f, 0.5f, 1) };
		// With _ChangeTime 1 and three colours, GetColor at Time.time 1.5 is halfway from the
		// second colour to the third; at 3.0 it wraps back to the first.
		lBGColorChange._ChangeTime = 1;

		GameObject lTunnelEnd = Root("TunnelEnd", new Vector3(0, 0, -15));
		lTunnelEnd.tag = "TunnelEnd";
		// A 40x40 trigger wall one unit thick at z=-15.
		AddBox(lTunnelEnd, new Vector3(40, 40, 1), true);

		// Screen managers
		GameObject lScreenManager = Root("ScreenManager", Vector3.zero);
		lGameManager.mMainScreenManager = lScreenManager.AddComponent<ScreenManager>();
		// With an empty list, ShowScreen finds no name to match, so LoadScreen on this manager
		// shows nothing.
		lGameManager.mMainScreenManager._Screens = new GameObject[0];

		GameObject lSubScreenManager = Root("SubScreenManager", Vector3.zero);
		lGameManager._SubScreenManager = lSubScreenManager.AddComponent<ScreenManager>();
		// ScreenManager matches prefabs by name, so LoadScreen takes "Pause", "GameOver" or
		// "AskForContinue"; the copies it makes carry the "(Clone)" names that Program checks.
		lGameManager._SubScreenManager._Screens = new GameObject[] { lPause, lGameOver, lAskForContinue };

		// Play area
		GameObject lPlayArea = Root("PlayArea", Vector3.zero);
		PlayAreaManager lManager = lPlayArea.AddComponent<PlayAreaManager>();
		lManager._Pause = AddButton(lPlayArea, "PauseBtn", new Vector3(0.95f, 0.95f, 0), new Rect(-30, -30, 60, 60));
		lManager._Fire = AddButton(lPlayArea, "FireBtn", new Vector3(0.9f, 0.15f, 0), new Rect(-40, -40, 80, 80));
		// _FireBtn is the object of the _Fire button, not a second one.
		lManager._FireBtn = lManager._Fire.gameObject;
		lManager._Distance = AddText(lPlayArea, "Distance", new Vector3(0.1f, 0.95f, 0), "").gameObject;
		lManager._BestDistance = AddText(lPlayArea, "BestDistance", new Vector3(0.1f, 0.9f, 0), "").gameObject;
		lManager._ShootMe = AddText(lPlayArea, "ShootMe", new Vector3(0.5f, 0.6f, 0), "");
		GameObject lFill = Child(lPlayArea, "Fill", new Vector3(0.5f, 0.95f, 0));
		lFill.transform.localScale = new Vector3(0.4f, 0.04f, 1);
		lManager._Fill = lFill.AddComponent<GUIFillBar>();
		lManager._Fill._BackRoundTex = new Texture2D(1, 1);
		lManager._Fill._Fill = new Texture2D(1, 1);
		lManager._Fill._TopFrame = new Texture2D(1, 1);
		lManager._CountDown = AddText(lPlayArea, "CountDown", new Vector3(0.5f, 0.5f, 0), "").gameObject;
		lManager._CountDown.AddComponent<CountDown>()._StringToShow = new string[] { "Go!", "1", "2", "3", "Ready" };
		GameObject lTutorial = Child(lPlayArea, "Tutorial", new Vector3(0.5f, 0.4f, 0));
		AddTexture(lTutorial, new Rect(-64, -64, 128, 128));
		lTutorial.AddComponent<Scaling>()._ScaleOffset = new Vector2(0.1f, 0.1f);
		GameObject lInfo = Child(lPlayArea, "Info", new Vector3(0.8f, 0.3f, 0));
		AddTexture(lInfo, new Rect(-32, -32, 64, 64));
		lInfo.AddComponent<SqureMovement>()._PosOffset = new Vector2(0.1f, 0.1f);
		lManager._pSubScreenManager = lSubScreenManager;
		lManager._pJoyStick = lJoyStick;
		lManager._pJoyBase = lJoyBase;
		lManager._pBullet = lBullet;
		// The tutorial pattern rings an open centre with four panes; each difficulty gets ten
		// patterns from AddPatterns.
		lManager._pTutorialPattern = AddPattern("TutorialPattern", false);
		lManager._pEasyPatern = AddPatterns("EasyPattern");
		lManager._pMediumPatern = AddPatterns("MediumPattern");
		lManager._pHardPatern = AddPatterns("HardPattern");
		lManager._pBrokenGlass = lBrokenGlass;
		lManager._CountForColorChange = 3;
		lManager._CountForTexChange = 2;
		lManager._CountForSpeedInc = 1;
		lManager._MaxSpeedForSoundChange = 1000;
		lManager._fBaseMinSpeed = 8;
		lManager._MaxParternCountForLevel = 5;
		lManager._AchievementDistance = new int[] { 100, 200, 300, 400, 500 };

		// Player
		GameObject lPlayer = Root("Player", Vector3.zero);
		lPlayer.AddComponent<PlayerControl>();

		// Activation, in the order the Awakes look each other up
		foreach(GameObject lRoot in new GameObject[] { lCamera, lGameManagerObj, lUICamera, lTunnelObj, lBGColor,
			lTunnelEnd, lScreenManager, lSubScreenManager, lPlayArea, lPlayer })
		{
			// Only these roots are activated, in this order, so an Awake that looks up another
			// object's instance finds the ones set earlier; prefabs, screens and BrokenGlass stay
			// inactive.
			lRoot.SetActive(true);
		}
	}

	/// <summary>
	/// Roots start inactive, so no component added to one wakes before the builder has filled in
	/// its fields.
	/// </summary>
	static GameObject Root(string name, Vector3 position)
	{
		GameObject lObj = new GameObject(name);
		lObj.SetActive(false);
		lObj.transform.position = position;
		return lObj;
	}

	/// <summary>
	/// Children are not deactivated themselves; they follow their parent's active state.
	/// </summary>
	static GameObject Child(GameObject parent, string name, Vector3 localPosition)
	{
		GameObject lObj = new GameObject(name);
		lObj.transform.parent = parent.transform;
		lObj.transform.localPosition = localPosition;
		return lObj;
	}

	static void AddRenderer(GameObject obj)
	{
		// Each call makes a new Material, so no two renderers built here share one.
		obj.AddComponent<Renderer>().material = new Material();
	}

	static BoxCollider AddBox(GameObject obj, Vector3 size, bool isTrigger)
	{
		BoxCollider lBox = obj.AddComponent<BoxCollider>();
		lBox.size = size;
		lBox.isTrigger = isTrigger;
		return lBox;
	}

	static GameObject AddSound(GameObject parent, string name)
	{
		GameObject lSound = Child(parent, name, Vector3.zero);
		lSound.AddComponent<AudioSource>();
		return lSound;
	}

	static void AddTexture(GameObject obj, Rect pixelInset)
	{
		GUITexture lTexture = obj.AddComponent<GUITexture>();
		lTexture.texture = new Texture2D(1, 1);
		lTexture.pixelInset = pixelInset;
	}

	static GUIText AddText(GameObject parent, string name, Vector3 localPosition, string text)
	{
		GUIText lText = Child(parent, name, localPosition).AddComponent<GUIText>();
		lText.text = text;
		return lText;
	}

	static GUIItemButton AddButton(GameObject parent, string name, Vector3 localPosition, Rect pixelInset)
	{
		GameObject lButton = Child(parent, name, localPosition);
		AddTexture(lButton, pixelInset);
		// Returns the button component; callers that need the object use its gameObject, as the
		// fire button does.
		return lButton.AddComponent<GUIItemButton>();
	}

	static GameObject[] AddPatterns(string name)
	{
		// Ten patterns named name plus index, e.g. EasyPattern0 to EasyPattern9; indices 0, 2, 4,
		// 6 and 8 get the centre-blocking layout.
		GameObject[] lPatterns = new GameObject[10];
		for(int i = 0; i < lPatterns.Length; i++)
			lPatterns[i] = AddPattern(name + i, i % 2 == 0);
		return lPatterns;
	}

	static GameObject AddPattern(string name, bool blocksCentre)
	{
		// Patterns start inactive at z=40 and are tagged Pattern, so Program's status line can
		// list them by tag.
		GameObject lPattern = Root(name, new Vector3(0, 0, 40));
		lPattern.tag = "Pattern";
		lPattern.AddComponent<Movement>();
		// The trigger is 1x1 and 0.2 deep, shifted one unit forward along the pattern's local z.
		AddBox(lPattern, new Vector3(1, 1, 0.2f), true).center = new Vector3(0, 0, 1);
		// Centre-blocking patterns put panes at the middle and two units right; the others set
		// four panes two units up, down, left and right of an open middle.
		Vector3[] lPanes = blocksCentre
			? new Vector3[] { Vector3.zero, new Vector3(2, 0, 0) }
			: new Vector3[] { new Vector3(2, 0, 0), new Vector3(-2, 0, 0), new Vector3(0, 2, 0), new Vector3(0, -2, 0) };
		foreach(Vector3 lPanePos in lPanes)
		{
			GameObject lGlass = Child(lPattern, "Glass", lPanePos);
			lGlass.tag = "Glass";
			// Each pane gets a solid 1.5x1.5x0.1 box, unlike the pattern's own trigger.
			AddBox(lGlass, new Vector3(1.5f, 1.5f, 0.1f), false);
			AddRenderer(lGlass);
			MenuBtnRotation lRotation = lGlass.AddComponent<MenuBtnRotation>();
			lRotation._RotationSpeed = 1;
			lRotation._RotationAngle = 90;
		}
		return lPattern;
	}
}
