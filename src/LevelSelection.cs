/*
 * Drives the mission-select screen. When shown, it fades a black overlay out, shows the saved coin
 * total and pops the mission buttons in with LeanTween scale tweens. Start reads the saved
 * progress under "Mission", disables the buttons beyond it and hides the second child of the
 * unlocked ones. The buttons are split into two panels of ten, swapped by the left and right
 * handlers. The Next and Back handlers fade the overlay in while switching to another panel, and
 * choosing a mission stores its index under "MS" and loads the "DayTime" scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {

	public GameObject Current, Next, Back, BlackScreen, loading, Panel1, Panel2;
	/// <summary>
	/// Mission buttons in order. Indexes 0–9 sit on the Panel1 page and 10–19 on the Panel2 page,
	/// and Start and the page handlers expect at least 20 entries.
	/// </summary>
	public GameObject[] Buttons = new GameObject[0];

	void OnEnable()
	{
		LeanTween.alpha(BlackScreen.GetComponent<RectTransform>(), 0f, 0.25f);
		// Deactivates the overlay once its 0.25 s fade to transparent ends, so it stops covering
		// the buttons.
		Invoke ("DisableBlackScreen", 0.25f);
		PlayerCoin = PlayerPrefs.GetInt ("PlayerCoins");
		userCoin.text = PlayerCoin.ToString();  
		for (int i = 0; i < Buttons.Length; i++) {
			LeanTween.scale (Buttons [i], new Vector3 (0f, 0f, 0f), 0.2f);
		}
		for (int i = 0; i < Buttons.Length; i++) {
			LeanTween.scale (Buttons [i], new Vector3 (1f, 1f, 1f), 0.2f);
		}
	}
	void DisableBlackScreen()
	{
		BlackScreen.SetActive(false);
	}
	// Use this for initialization
	private int PlayerCoin;
	public Text userCoin;
	int missionUnlocked;
	/// <summary>
	/// Runs as a coroutine so the buttons shrink, wait 0.2 s, then grow back as a staged pop-in.
	/// </summary>
	IEnumerator Start () {
		PlayerCoin = PlayerPrefs.GetInt ("PlayerCoins");
		userCoin.text = PlayerCoin.ToString();
		missionUnlocked= PlayerPrefs.GetInt ("Mission");
		for (int i = 0; i < Buttons.Length; i++) {
			LeanTween.scale (Buttons [i], new Vector3 (0f, 0f, 0f), 0.2f);
		}
		yield return new WaitForSeconds(0.2f);
		for (int i = 0; i < Buttons.Length; i++) {
			LeanTween.scale (Buttons [i], new Vector3 (1f, 1f, 1f), 0.2f);
		}
		// Counts down from the last button to the one after the highest unlocked mission,
		// disabling each Button component. For example, missionUnlocked 3 disables buttons 19
		// through 4, and with no saved value (read as 0) only button 0 stays clickable.
		for (int i = 19; i > missionUnlocked;i--) {
			Buttons [i].GetComponent<Button> ().enabled = false;
		}
		// Hides child index 1 on buttons 0 through missionUnlocked, which expects missionUnlocked
		// to be at most 19.
		for (int p = 0; p < missionUnlocked+1;p++) {
			Buttons [p].transform.GetChild (1).gameObject.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Hides this panel, activates the overlay and fades it to opaque over 0.25 s, then shows Next.
	/// The overlay stays active until something fades and hides it, as OnEnable here does.
	/// </summary>
	public void OnClickNext()
	{
		Current.SetActive (false);
		BlackScreen.SetActive (true);
		LeanTween.alpha(BlackScreen.GetComponent<RectTransform>(),1f, 0.25f);
		Next.SetActive (true);
	}

	public void OnClickBack()
	{
		Current.SetActive (false);
		BlackScreen.SetActive (true);
		LeanTween.alpha(BlackScreen.GetComponent<RectTransform>(),1f, 0.25f);
		Back.SetActive (true);
	}

	/// <summary>
	/// Switches to the second page. Every button is shrunk, then only indexes 10–19 are grown back,
	/// so the first page's buttons stay at zero scale.
	/// </summary>
	public void OnClickRight()
	{
		Panel1.SetActive (false);
		for (int i = 0; i < Buttons.Length; i++) {
			LeanTween.scale (Buttons [i], new Vector3 (0f, 0f, 0f), 0.2f);
		}
		Panel2.SetActive (true);
		for (int i = 10; i < 20; i++) {
			LeanTween.scale (Buttons [i], new Vector3 (1f, 1f, 1f), 0.2f);
		}
	}
	/// <summary>
	/// Mirror of OnClickRight for the first page, growing back indexes 0–9.
	/// </summary>
	public void OnClickLeft()
	{
		Panel2.SetActive (false);
		for (int i = 0; i < Buttons.Length; i++) {
			LeanTween.scale (Buttons [i], new Vector3 (0f, 0f, 0f), 0.2f);
		}
		Panel1.SetActive (true);
		for (int i = 0; i < 10; i++) {
			LeanTween.scale (Buttons [i], new Vector3 (1f, 1f, 1f), 0.2f);
		}
	}

	/// <summary>
	/// Maps the strings "0" to "19" onto the same integer stored under "MS", shows the loading
	/// object and loads "DayTime". For example, "12" stores 12. Any other string, including null,
	/// does nothing.
	/// </summary>
	public void OnClickPlayMission(string mission)
	{
		if (mission=="0") {
			loading.SetActive (true);
			PlayerPrefs.SetInt("MS",0);
			Application.LoadLevel ("DayTime");
		} else if (mission=="1") {
			loading.SetActive (true);
			PlayerPrefs.SetInt("MS",1);
			Application.LoadLevel ("DayTime");
		}else if (mission=="2") {
			loading.SetActive (true);
			PlayerPrefs.SetInt("MS",2);
			Application.LoadLevel ("DayTime");
		}else if (mission=="3") {
			loading.SetActive (true);
			PlayerPrefs.SetInt("MS",3);
			Application.LoadLevel ("DayTime");
		}else if (mission=="4") {
			loading.SetActive (true);
			PlayerPrefs.SetInt("MS",4);
			Application.LoadLevel ("DayTime");
		}else if (mission=="5") {
			loading.SetActive (true);
			PlayerPrefs.SetInt("MS",5);
			Application.LoadLevel ("DayTime");
		}else if (mission=="6") {
			loading.SetActive (true);
			PlayerPrefs.SetInt("MS",6);
			Application.LoadLevel ("DayTime");
		}else if (mission=="7") {
			loading.SetActive (true);
			PlayerPrefs.SetInt("MS",7);
			Application.LoadLevel ("DayTime");
		}else if (mission=="8") {
			loading.SetActive (true);
			PlayerPrefs.SetInt("MS",8);
			Application.LoadLevel ("DayTime");
		}else if (mission=="9") {
			loading.SetActive (true);
			PlayerPrefs.SetInt("MS",9);
			Application.LoadLevel ("DayTime");
		}else if (mission=="10") {
			loading.SetActive (true);
			PlayerPrefs.SetInt("MS",10);
			Application.LoadLevel ("DayTime");
		}else if (mission=="11") {
			loading.SetActive (true);
			PlayerPrefs.SetInt("MS",11);
			Application.LoadLevel ("DayTime");
		}else if (mission=="12") {
			loading.SetActive (true);
			PlayerPrefs.SetInt("MS",12);
			Application.LoadLevel ("DayTime");
		}else if (mission=="13") {
			loading.SetActive (true);
			PlayerPrefs.SetInt("MS",13);
			Application.LoadLevel ("DayTime");
		}else if (mission=="14") {
			loading.SetActive (true);
			PlayerPrefs.SetInt("MS",14);
			Application.LoadLevel ("DayTime");
		}else if (mission=="15") {
			loading.SetActive (true);
			PlayerPrefs.SetInt("MS",15);
			Application.LoadLevel ("DayTime");
		}else if (mission=="16") {
			loading.SetActive (true);
			PlayerPrefs.SetInt("MS",16);
			Application.LoadLevel ("DayTime");
		}else if (mission=="17") {
			loading.SetActive (true);
			PlayerPrefs.SetInt("MS",17);
			Application.LoadLevel ("DayTime");
		}else if (mission=="18") {
			loading.SetActive (true);
			PlayerPrefs.SetInt("MS",18);
			Application.LoadLevel ("DayTime");
		}else if (mission=="19") {
			loading.SetActive (true);
			PlayerPrefs.SetInt("MS",19);
			Application.LoadLevel ("DayTime");
		}
			
	}
}
