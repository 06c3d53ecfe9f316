// The start: loads the menu scene, hands each line of standard input to it as the player's press,
// and prints what changed. The saved game is the file named by the argument.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

// The path setter reads an existing file into memory at once, so it is set before the scene is
// built and loaded.
PlayerPrefs.path = args.Length > 0 ? args[0] : "savegame.txt";
MenuScene scene = new MenuScene();
// Taken before Load so the first Show prints everything loading changed, saved keys included.
Dictionary<string, string> before = State(scene);
Console.WriteLine("Menu scene loaded, saved game " + PlayerPrefs.path);
scene.Load();
Show(before, State(scene));
string line;
// Ends at end of input or once a quit button has set Engine.quit.
while (!Engine.quit && (line = Console.ReadLine()) != null) {
	// Blank lines take no snapshot and run no frames.
	if (line.Trim() == "")
		continue;
	before = State(scene);
	if (!scene.Press(line))
		Console.WriteLine("No button or object named " + line.Trim() + " is shown and enabled");
	Show(before, State(scene));
}

// What the player can see of the scene, and the saved game.
static Dictionary<string, string> State(MenuScene scene)
{
	Dictionary<string, string> state = new Dictionary<string, string>();
	foreach (GameObject obj in scene.objects.Values) {
		state[obj.name + " shown"] = obj.activeSelf ? "yes" : "no";
		state[obj.name + " scale"] = obj.transform.localScale.ToString();
		// Every object here came through Add, which gives it a RectTransform, so the cast holds.
		state[obj.name + " alpha"] = ((RectTransform)obj.transform).alpha.ToString("0.00");
		if (obj.GetComponent<Text>() != null)
			state[obj.name + " text"] = obj.GetComponent<Text>().text;
		if (obj.GetComponent<Image>() != null)
			state[obj.name + " fill"] = obj.GetComponent<Image>().fillAmount.ToString("0.00");
		if (obj.GetComponent<Button>() != null)
			state[obj.name + " button enabled"] = obj.GetComponent<Button>().enabled ? "yes" : "no";
		if (obj.GetComponent<Renderer>() != null)
			state[obj.name + " material"] = obj.GetComponent<Renderer>().material.name;
	}
	state["time scale"] = Time.timeScale.ToString();
	state["sound volume"] = AudioListener.volume.ToString();
	state["steering wheel"] = RCC_Settings.Instance.useSteeringWheelForSteering ? "on" : "off";
	state["accelerometer"] = RCC_Settings.Instance.useAccelerometerForSteering ? "on" : "off";
	// Each saved line splits at '=' into key and value; the "saved " prefix keeps them apart from
	// object keys.
	if (File.Exists(PlayerPrefs.path)) {
		foreach (string saved in File.ReadAllLines(PlayerPrefs.path))
			state["saved " + saved.Split('=')[0]] = saved.Split('=')[1];
	}
	return state;
}

static void Show(Dictionary<string, string> before, Dictionary<string, string> after)
{
	foreach (KeyValuePair<string, string> item in after) {
		string old;
		// Keys new in after, such as those written on a first load, show "-" as old; keys gone
		// from after are not printed.
		if (!before.TryGetValue(item.Key, out old))
			old = "-";
		if (old != item.Value)
			Console.WriteLine("  " + item.Key + ": " + old + " -> " + item.Value);
	}
}
