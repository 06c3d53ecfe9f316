/*
 * Drives the example's menu scene under xUnit, each fact starting from a saved game it writes
 * itself. Load clears the engine's static state, writes the save file, points PlayerPrefs at it,
 * buffers console output, and builds and loads a fresh scene; Press and Shown work through the
 * scene's name table. Checks read visibility, saved values, script fields and the console lines
 * written for sounds, prints, links and level loads.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share the engine's static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of ../shared/jobs.md, then the rules they rest on, each through the example's
/// scene and its presses, with a saved game of its own.
/// </summary>
public class JobTests : IDisposable
{
	string dir = Directory.CreateTempSubdirectory().FullName;
	/// <summary>
	/// Shared by every Load in one test, so later checks also see lines from earlier loads.
	/// </summary>
	StringWriter output = new StringWriter();
	MenuScene scene;

	MenuScene Load(params string[] saved)
	{
		// Reset first, so objects, timers and tweens from an earlier scene no longer run.
		Engine.Reset();
		// Static, so it would otherwise carry over from another test.
		MainUtill.PlayBuySound = false;
		// Written before path is set, since the setter reads the file at once; no arguments leave
		// every key absent.
		File.WriteAllLines(Path.Combine(dir, "save.txt"), saved);
		PlayerPrefs.path = Path.Combine(dir, "save.txt");
		Console.SetOut(output);
		scene = new MenuScene();
		scene.Load();
		return scene;
	}

	/// <summary>
	/// Each name must be taken; it is the assertion's message, so a failure names the refused
	/// button.
	/// </summary>
	void Press(params string[] names)
	{
		foreach (string name in names)
			Assert.True(scene.Press(name), name);
	}

	bool Shown(string name)
	{
		// Reads activeSelf, so an object inside a hidden screen can still count as shown.
		return scene.objects[name].activeSelf;
	}

	public void Dispose()
	{
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		Directory.Delete(dir, true);
	}

	[Fact]
	public void FirstStartWritesOnlyAbsentKeysAndUnlocksTheFirstBus()
	{
		// V1L is saved as 0 yet reads 1 after load; missing keys are added as 0 and the others
		// keep their values.
		Load("PlayerCoins=700", "V1L=0", "V3L=1", "Sound=1");
		foreach (string key in new[] { "Control", "VS", "MS", "ML", "V2L", "V4L", "V5L", "V6L", "Mission" }) {
			Assert.True(PlayerPrefs.HasKey(key), key);
			Assert.Equal(0, PlayerPrefs.GetInt(key));
		}
		Assert.Equal(700, PlayerPrefs.GetInt("PlayerCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(1, PlayerPrefs.GetInt("V3L"));
		Assert.Equal(1, PlayerPrefs.GetInt("V1L"));
	}

	[Fact]
	public void MainMenuDialogsShowHideAndQuit()
	{
		Load();
		Press("Settings");
		Assert.True(Shown("SettingsPanel"));
		Press("CloseSettings", "Exit");
		Assert.False(Shown("SettingsPanel"));
		Assert.True(Shown("ExitDialog"));
		Press("No");
		Assert.False(Shown("ExitDialog"));
		Press("Play", "BusNext", "MissionSettings");
		Assert.True(Shown("SettingsPanel"));
		Load();
		Press("Exit", "Yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void StoreLinksOpenTheirUrls()
	{
		Load();
		Press("MoreGames", "RateUs", "Exit", "ExitMoreGames", "ExitRateUs");
		Assert.Contains("[open url] https://play.google.com/store/apps/developer?id=Sydevio+Studio", output.ToString());
		Assert.Contains("[open url] market://details?id=com.evteno.traintrackconstruction", output.ToString());
		Assert.Contains("[open url] https://play.google.com/store/apps/developer?id=Dalbevan+Gaming+Master", output.ToString());
		Assert.Contains("[open url] market://details?id=com.peldenor.citycoachbussimulatorusa", output.ToString());
	}

	[Fact]
	public void ClicksPlayTheClickAndAPurchaseTheBuySoundOnce()
	{
		Load("PlayerCoins=5000");
		Press("Play");
		Assert.EndsWith("[sound] click" + Environment.NewLine, output.ToString());
		Press("BusRight", "BusRight", "Unlock");
		// The purchase prints the click, then a print of 2, then the buy sound.
		Assert.EndsWith("[sound] click" + Environment.NewLine + "[print] 2" + Environment.NewLine + "[sound] buy" + Environment.NewLine, output.ToString());
		Assert.False(MainUtill.PlayBuySound);
		Press("BusLeft");
		// Two pieces means the buy line appears once, so the later click did not replay it.
		Assert.Equal(2, output.ToString().Split("[sound] buy").Length);
	}

	[Fact]
	public void PanelChangeGoesThroughTheBlackScreen()
	{
		Load();
		Assert.False(Shown("BlackScreen"));
		Assert.Equal(0f, scene.objects["BlackScreen"].GetComponent<RectTransform>().alpha);
		// Clicked without Press, so no frame runs: the black screen and the next screen appear at
		// once while the old one stays.
		scene.objects["Play"].GetComponent<Button>().Click();
		Assert.True(Shown("BlackScreen"));
		Assert.True(Shown("BusScreen"));
		Assert.True(Shown("MainMenu"));
		// Six frames later the main menu is gone; ten more and the black screen is hidden too.
		Engine.Run(0.12f);
		Assert.False(Shown("MainMenu"));
		Engine.Run(0.2f);
		Assert.False(Shown("BlackScreen"));
		// A screen change sets the time scale back to 1 from 0.5.
		Time.timeScale = 0.5f;
		Press("BusBack");
		Assert.Equal(1f, Time.timeScale);
		// The black screen's alpha stays within 0..1 while it fades on each screen change.
		foreach (string name in new[] { "Play", "BusNext", "MissionBack", "BusBack", "Play", "BusNext", "MissionNext" }) {
			Assert.True(scene.objects[name].GetComponent<Button>().Click(), name);
			Engine.Run(0.02f);
			Assert.InRange(scene.objects["BlackScreen"].GetComponent<RectTransform>().alpha, 0f, 1f);
			Engine.Run(1f);
		}
	}

	[Fact]
	public void SteeringModeSavesTheTickAndTheControllerFlags()
	{
		Load();
		Press("Settings", "SteeringButton");
		// Each mode shows its own tick only, saves Control as 1, 2 or 0, and sets at most one
		// steering flag.
		Assert.Equal(new[] { false, true, false }, new[] { Shown("UITick"), Shown("SteeringTick"), Shown("TiltTick") });
		Assert.Equal(1, PlayerPrefs.GetInt("Control"));
		Assert.True(RCC_Settings.Instance.useSteeringWheelForSteering);
		Assert.False(RCC_Settings.Instance.useAccelerometerForSteering);
		Press("TiltButton");
		Assert.Equal(new[] { false, false, true }, new[] { Shown("UITick"), Shown("SteeringTick"), Shown("TiltTick") });
		Assert.Equal(2, PlayerPrefs.GetInt("Control"));
		Assert.False(RCC_Settings.Instance.useSteeringWheelForSteering);
		Assert.True(RCC_Settings.Instance.useAccelerometerForSteering);
		Press("UIButton");
		Assert.Equal(new[] { true, false, false }, new[] { Shown("UITick"), Shown("SteeringTick"), Shown("TiltTick") });
		Assert.Equal(0, PlayerPrefs.GetInt("Control"));
		Assert.False(RCC_Settings.Instance.useSteeringWheelForSteering || RCC_Settings.Instance.useAccelerometerForSteering);
	}

	[Fact]
	public void SoundTurnsOffAndOn()
	{
		Load();
		// Sound saves as 1 while muted and 0 while on; only the button for the other state is
		// shown.
		Press("Settings", "SoundOff");
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.True(Shown("SoundOn"));
		Assert.False(Shown("SoundOff"));
		Press("SoundOn");
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.False(Shown("SoundOn"));
		Assert.True(Shown("SoundOff"));
	}

	[Theory]
	[InlineData(1, "SteeringTick")]
	[InlineData(2, "TiltTick")]
	public void SettingsStartRestoresTheSavedModeAndSound(int control, string tick)
	{
		// After the panel opens, the saved mode's tick shows, its flag is set and the volume is
		// muted.
		Load("Control=" + control, "Sound=1");
		Press("Settings");
		Assert.True(Shown(tick));
		Assert.False(Shown("UITick"));
		Assert.Equal(control == 1, RCC_Settings.Instance.useSteeringWheelForSteering);
		Assert.Equal(control == 2, RCC_Settings.Instance.useAccelerometerForSteering);
		Assert.Equal(0f, AudioListener.volume);
	}

	[Fact]
	public void BusBrowsingShowsCoinsPriceLockAndMovesTheBars()
	{
		// Bus 2 is saved as unlocked, so it shows its price without lock or Unlock; bus 3 shows
		// both.
		Load("PlayerCoins=250", "V2L=1");
		Press("Play");
		Assert.Equal("250", scene.buses.userCoin.text);
		Assert.InRange(scene.buses.Speed.fillAmount, 0.4f, 0.415f);
		Press("BusRight", "BusRight");
		Assert.True(Shown("Bus2"));
		Assert.False(Shown("Bus0") || Shown("Bus1"));
		Assert.False(Shown("BusLock") || Shown("Unlock"));
		Assert.Equal("1000", scene.buses.priceTxt.text);
		Press("BusRight");
		Assert.True(Shown("BusLock") && Shown("Unlock"));
		Press("BusLeft");
		Assert.False(Shown("BusLock") || Shown("Unlock"));
		Assert.True(Shown("Bus2"));
		float speed = scene.buses.Speed.fillAmount, hand = scene.buses.Hand.fillAmount;
		// Both bars move 0.05 in five frames, though bus 3's speed is 0.1 above bus 2's and its
		// handling 0.15 below.
		scene.objects["BusRight"].GetComponent<Button>().Click();
		Engine.Run(0.1f);
		Assert.Equal(speed + 0.05f, scene.buses.Speed.fillAmount, 0.001f);
		Assert.Equal(hand - 0.05f, scene.buses.Hand.fillAmount, 0.001f);
	}

	[Fact]
	public void BusBrowsingStopsAtBothEnds()
	{
		Load();
		Press("Play", "BusLeft");
		Assert.True(Shown("Bus0"));
		Assert.Equal("0", scene.buses.priceTxt.text);
		Press("BusRight", "BusRight", "BusRight", "BusRight", "BusRight", "BusRight");
		Assert.True(Shown("Bus5"));
		Assert.False(Shown("Bus4"));
		Assert.Equal("5000", scene.buses.priceTxt.text);
		Press("BusNext");
		Assert.Equal(5, PlayerPrefs.GetInt("VS"));
	}

	[Fact]
	public void BusPurchaseTakesThePriceOnlyWhenTheSavedCoinsSuffice()
	{
		Load("PlayerCoins=900");
		// Bus 2 costs 1000 against 900 saved coins: the dialog shows and nothing is taken or
		// unlocked.
		Press("Play", "BusRight", "BusRight", "Unlock");
		Assert.True(Shown("InsufficientCoins"));
		Assert.Equal(900, PlayerPrefs.GetInt("PlayerCoins"));
		Assert.Equal(0, PlayerPrefs.GetInt("V2L"));
		Assert.True(Shown("BusLock"));
		Press("OK");
		Assert.False(Shown("InsufficientCoins"));
		// The purchase reads the saved coins, so setting them here counts: 1200 - 1000 leaves 200.
		PlayerPrefs.SetInt("PlayerCoins", 1200);
		Press("Unlock");
		Assert.Equal(200, PlayerPrefs.GetInt("PlayerCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("V2L"));
		Assert.Equal("200", scene.buses.userCoin.text);
		Assert.False(Shown("BusLock") || Shown("Unlock") || Shown("InsufficientCoins"));
		Assert.Contains("[sound] buy", output.ToString());
	}

	[Fact]
	public void LeavingTheBusScreenSavesTheBusAndChangesPanels()
	{
		Load();
		Press("Play", "BusRight", "BusNext");
		Assert.Equal(1, PlayerPrefs.GetInt("VS"));
		Assert.False(Shown("BusScreen"));
		Assert.True(Shown("MissionScreen"));
		Assert.False(Shown("BlackScreen"));
		Press("MissionBack", "BusBack");
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("BusScreen") || Shown("MissionScreen") || Shown("BlackScreen"));
	}

	[Fact]
	public void MissionGridFollowsTheSavedMissionAndCoins()
	{
		Load("Mission=3", "PlayerCoins=40");
		Press("Play", "BusNext");
		Assert.Equal("40", scene.missions.userCoin.text);
		for (int i = 0; i < 20; i++) {
			// With Mission=3 saved, buttons 0 to 3 are enabled and the rest show their lock; all
			// keep scale 1, the hidden page included.
			Assert.Equal(i <= 3, scene.objects["Mission" + i].GetComponent<Button>().enabled);
			Assert.Equal(i > 3, Shown("Mission" + i + "Lock"));
			Assert.Equal(1f, scene.objects["Mission" + i].transform.localScale.x);
		}
		Assert.False(scene.Press("Mission4"));
		Assert.False(Shown("Loading"));
		PlayerPrefs.SetInt("PlayerCoins", 90);
		Press("MissionBack", "BusNext");
		Assert.Equal("90", scene.missions.userCoin.text);
	}

	[Fact]
	public void MissionPagesSwapAndLeave()
	{
		Load();
		// Paging right hides page one and shows page two, with Mission0 at scale 0 and Mission10
		// at 1.
		Press("Play", "BusNext", "PageRight");
		Assert.False(Shown("Panel1"));
		Assert.True(Shown("Panel2"));
		Assert.Equal(1f, scene.objects["Mission10"].transform.localScale.x);
		Assert.Equal(0f, scene.objects["Mission0"].transform.localScale.x);
		Press("PageLeft");
		Assert.True(Shown("Panel1"));
		Assert.False(Shown("Panel2"));
		Assert.Equal(1f, scene.objects["Mission0"].transform.localScale.x);
		Press("MissionNext");
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("MissionScreen") || Shown("BlackScreen"));
	}

	[Fact]
	public void PlayingAMissionSavesItAndLoadsTheLevel()
	{
		Load("Mission=19");
		Press("Play", "BusNext", "PageRight", "Mission13");
		Assert.True(Shown("Loading"));
		Assert.Equal(13, PlayerPrefs.GetInt("MS"));
		Assert.Contains("[load level] DayTime", output.ToString());
		Load();
		// After a fresh load with nothing saved, mission 20 neither shows Loading nor loads a
		// level; the split skips the earlier load's line in the shared buffer.
		scene.missions.OnClickPlayMission("20");
		Assert.False(Shown("Loading"));
		Assert.DoesNotContain("[load level]", output.ToString().Split("[load level] DayTime")[1]);
	}

	[Fact]
	public void ParticleHitSwapsTheMaterial()
	{
		Load();
		Press("hit Target");
		Assert.Equal("Hit", scene.objects["Target"].GetComponent<Renderer>().material.name);
	}
}
