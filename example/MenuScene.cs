/*
 * Builds the menu's object tree in code: a root with the shared script and sound, three screens
 * and two dialogs beneath it, each screen's script pointed at its neighbours and the shared black
 * screen, and two root objects for the particle hit. Add files every object under its name in
 * objects, and AddButton makes every press sound a click before its handler. Load then starts the
 * scripts on this tree, and Press finds a button there by name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the menu scene's part, which can't be had here: builds its objects in code with every field
/// the scripts read wired, as the game's scene holds them, and presses its buttons by name. Art is
/// blank: the objects have names only.
/// </summary>
public class MenuScene
{
	/// <summary>
	/// Each name built here differs, so one word from Press reaches one object; a repeated name
	/// would replace the earlier entry.
	/// </summary>
	public Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
	public MainUtill main;
	public PanalController menu;
	public setting settings;
	public VehicalSelection buses;
	public LevelSelection missions;

	/// <summary>
	/// main comes first because every button's wrapper calls its click sound. Only Menu, Target and
	/// Particles have no parent, so Engine.Load starts its walk from them.
	/// </summary>
	public MenuScene()
	{
		GameObject root = Add("Menu", null);
		main = root.AddComponent<MainUtill>();
		main.AS = root.AddComponent<AudioSource>();
		main.ACC = new AudioClip[] { new AudioClip { name = "click" }, new AudioClip { name = "buy" } };
		main.BlackScreen = Add("BlackScreen", root);
		GameObject mainMenu = Add("MainMenu", root);
		GameObject busScreen = Add("BusScreen", root, false);
		GameObject missionScreen = Add("MissionScreen", root, false);
		main.Setting = Add("SettingsPanel", root, false);
		main.Exit = Add("ExitDialog", root, false);

		menu = mainMenu.AddComponent<PanalController>();
		menu.Current = mainMenu;
		menu.Next = busScreen;
		menu.BlackScreen = main.BlackScreen;
		AddButton("Play", mainMenu, menu.OnClickNext);
		AddButton("Settings", mainMenu, main.OnClickSetting);
		AddButton("Exit", mainMenu, main.OnClickExit);
		AddButton("MoreGames", mainMenu, main.OnClickMoreGames);
		AddButton("RateUs", mainMenu, main.OnClickRatesUs);
		AddButton("Yes", main.Exit, main.OnClickYes);
		// DisableGameObject takes the object to hide, so a lambda binds the dialog.
		AddButton("No", main.Exit, () => main.DisableGameObject(main.Exit));
		// These two go through the panel controller rather than main, and open other addresses
		// than the main menu's links.
		AddButton("ExitMoreGames", main.Exit, menu.OnClickMoreGames);
		AddButton("ExitRateUs", main.Exit, menu.OnClickRatesUs);

		settings = main.Setting.AddComponent<setting>();
		settings.SoundOn = AddButton("SoundOn", main.Setting, settings.OnClickSoundon);
		settings.SoundOf = AddButton("SoundOff", main.Setting, settings.OnClickSoundof);
		settings.OnClickUI = AddButton("UIButton", main.Setting, settings.OnClickUiButton);
		settings.OnClickSteering = AddButton("SteeringButton", main.Setting, settings.OnClickSteeringButton);
		settings.OnClickTilt = AddButton("TiltButton", main.Setting, settings.OnClickTiltButton);
		// Each tick is a hidden child of its mode button; the settings script shows the chosen
		// mode's.
		settings.UITick = Add("UITick", settings.OnClickUI, false);
		settings.SteeringTick = Add("SteeringTick", settings.OnClickSteering, false);
		settings.TiltTick = Add("TiltTick", settings.OnClickTilt, false);
		AddButton("CloseSettings", main.Setting, () => main.DisableGameObject(main.Setting));

		buses = busScreen.AddComponent<VehicalSelection>();
		buses.Current = busScreen;
		buses.Next = missionScreen;
		buses.Back = mainMenu;
		buses.BlackScreen = main.BlackScreen;
		buses.Busues = new GameObject[6];
		// Only Bus0 starts shown; each array below holds one entry per bus, in the same order.
		for (int i = 0; i < 6; i++)
			buses.Busues[i] = Add("Bus" + i, busScreen, i == 0);
		buses.SpeedArr = new float[] { 0.4f, 0.5f, 0.6f, 0.7f, 0.8f, 0.9f };
		buses.ACCArr = new float[] { 0.3f, 0.45f, 0.5f, 0.65f, 0.75f, 0.85f };
		buses.HandArr = new float[] { 0.7f, 0.6f, 0.65f, 0.5f, 0.6f, 0.55f };
		buses.PowerArr = new float[] { 0.35f, 0.5f, 0.6f, 0.75f, 0.85f, 0.95f };
		buses.VehicalPrices = new int[] { 0, 500, 1000, 2000, 3500, 5000 };
		buses.userCoin = Add("BusCoins", busScreen).AddComponent<Text>();
		buses.priceTxt = Add("Price", busScreen).AddComponent<Text>();
		buses.priceTxt.text = "0";
		// Bar empties each bar, so after Load they fill toward the first bus's values.
		buses.Speed = Bar("SpeedBar", busScreen);
		buses.Acceleration = Bar("AccelerationBar", busScreen);
		buses.Hand = Bar("HandlingBar", busScreen);
		buses.Power = Bar("PowerBar", busScreen);
		buses.Lock = Add("BusLock", busScreen, false);
		buses.UnlockBtn = AddButton("Unlock", busScreen, buses.OnclickBuy, false);
		buses.insufficent = Add("InsufficientCoins", busScreen, false);
		AddButton("OK", buses.insufficent, () => main.DisableGameObject(buses.insufficent));
		AddButton("BusLeft", busScreen, buses.OnClickLeft);
		AddButton("BusRight", busScreen, buses.OnClickRight);
		AddButton("BusNext", busScreen, buses.OnClickNext);
		AddButton("BusBack", busScreen, buses.OnClickBack);

		missions = missionScreen.AddComponent<LevelSelection>();
		missions.Current = missionScreen;
		// Forward from the mission screen leads back to the main menu.
		missions.Next = mainMenu;
		missions.Back = busScreen;
		missions.BlackScreen = main.BlackScreen;
		missions.loading = Add("Loading", missionScreen, false);
		missions.userCoin = Add("MissionCoins", missionScreen).AddComponent<Text>();
		missions.Panel1 = Add("Panel1", missionScreen);
		missions.Panel2 = Add("Panel2", missionScreen, false);
		missions.Buttons = new GameObject[20];
		for (int i = 0; i < 20; i++) {
			// A fresh id each pass: capturing the loop's shared i would make every button see 20.
			string id = i.ToString();
			GameObject button = AddButton("Mission" + id, i < 10 ? missions.Panel1 : missions.Panel2, () => missions.OnClickPlayMission(id));
			Add("Mission" + id + "Label", button);
			Add("Mission" + id + "Lock", button);
			missions.Buttons[i] = button;
		}
		AddButton("PageRight", missions.Panel1, missions.OnClickRight);
		AddButton("PageLeft", missions.Panel2, missions.OnClickLeft);
		AddButton("MissionNext", missionScreen, missions.OnClickNext);
		AddButton("MissionBack", missionScreen, missions.OnClickBack);
		AddButton("MissionSettings", missionScreen, () => main.EnableGameObject(main.Setting));

		GameObject target = Add("Target", null);
		// A particle hit swaps the Plain material for the one ChangeMaterial holds, named Hit.
		target.AddComponent<Renderer>().material = new Material { name = "Plain" };
		target.AddComponent<ChangeMaterial>().target = new Material { name = "Hit" };
		Add("Particles", null);
	}

	GameObject Add(string name, GameObject parent, bool active = true)
	{
		GameObject obj = new GameObject(name);
		// Added before parenting: the RectTransform replaces the Transform, so one added later
		// would have no parent.
		obj.AddComponent<RectTransform>();
		if (parent != null)
			obj.transform.SetParent(parent.transform);
		obj.SetActive(active);
		objects[name] = obj;
		return obj;
	}

	Image Bar(string name, GameObject parent)
	{
		Image bar = Add(name, parent).AddComponent<Image>();
		bar.fillAmount = 0f;
		return bar;
	}

	// A menu button plays the click sound, then calls what it is wired to.
	GameObject AddButton(string name, GameObject parent, Action onClick, bool active = true)
	{
		GameObject obj = Add(name, parent, active);
		// main is read when the button is clicked, so it has to be set by then; the sound comes
		// before the handler.
		obj.AddComponent<Button>().onClick = () => { main.OnBtnClickSound(); onClick(); };
		return obj;
	}

	/// <summary>Loads the scene: its active behaviours are enabled, then two seconds of frames run.</summary>
	public void Load()
	{
		// Engine.Load sends OnEnable down from each active root through its active children;
		// hidden screens get theirs when they are shown.
		Engine.Load();
		// Two seconds of 0.02-second frames is 100 frames; the first runs each live script's
		// Start.
		Engine.Run(2f);
	}

	/// <summary>
	/// One line of the player's input: a button's name presses it, "hit NAME" reports a particle hit
	/// on NAME; then two seconds of frames run. False when nothing shown and enabled takes it.
	/// </summary>
	public bool Press(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		GameObject obj;
		// This path only checks that NAME exists, and hands the Particles object to its scripts.
		if (words.Length == 2 && words[0] == "hit" && objects.TryGetValue(words[1], out obj))
			obj.SendMessage("OnParticleCollision", objects["Particles"]);
		else if (words.Length != 1 || !objects.TryGetValue(words[0], out obj) || obj.GetComponent<Button>() == null || !obj.GetComponent<Button>().Click())
			return false;
		// Frames run only after a taken press, so a refused one leaves the scene as it was.
		Engine.Run(2f);
		return true;
	}
}
