/*
 * Runs the vehicle-select screen. Left and Right step through six bus objects, showing each one's
 * price and, based on its saved unlock flag, a lock overlay and unlock button. Each frame, Update
 * eases four stat bar images toward the values stored for the current bus. Buying checks and
 * deducts the saved coin total, then stores the unlock flag for that bus. Next saves the chosen
 * index under "VS" before switching panels, using the same black-overlay fade as the other menu
 * screens.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicalSelection : MonoBehaviour {

	public GameObject Current, Next, Back, BlackScreen, insufficent;
	/// <summary>
	/// Index of the shown bus, kept in 0–5 by the navigation handlers. It indexes Busues,
	/// VehicalPrices and all four stat arrays, so each needs at least six entries.
	/// </summary>
	int BusNumber;



	void OnEnable()
	{
		LeanTween.alpha(BlackScreen.GetComponent<RectTransform>(), 0f, 0.25f);
		Invoke ("DisableBlackScreen", 0.25f);
	}
	void DisableBlackScreen()
	{
		BlackScreen.SetActive(false);
	}

	public Text userCoin;
	// Use this for initialization
	void  Start () {
		playercoins = PlayerPrefs.GetInt ("PlayerCoins");
		userCoin.text = playercoins.ToString();  
	}

	/// <summary>
	/// Per-bus target fill amounts for the stat bars, read by Update at index BusNumber. Image
	/// fillAmount is clamped to 0–1, so targets are meaningful only in that range.
	/// </summary>
	public float[] SpeedArr=new float[0];
	public float[] ACCArr=new float[0];
	public float[] HandArr=new float[0];
	public float[] PowerArr=new float[0];


	public Image Speed, Acceleration, Hand, Power;

	public int[] VehicalPrices= new int[0];
	public Text priceTxt;
	public GameObject Lock;
	public GameObject UnlockBtn;
	private int playercoins;
	bool Greater, lesser, Inc , Dec;

	// Update is called once per frame
	string lockKey=string.Empty;
	/// <summary>
	/// Moves each bar 0.01 per frame toward its target: down while it is above target + 0.015, up
	/// while it is below target, and not at all in between. For a target of 0.5, a bar at 0.8 steps
	/// down until it is at most 0.515, and a bar at 0.2 climbs until it is at least 0.5. Speed is
	/// per frame, so a full 0–1 sweep takes about 100 frames.
	/// </summary>
	void Update () {

		if (Speed.fillAmount > SpeedArr [BusNumber] && Speed.fillAmount > SpeedArr [BusNumber] + 0.015f) {
			Speed.fillAmount -= 0.01f;
		} else if (Speed.fillAmount < SpeedArr [BusNumber] && Speed.fillAmount < SpeedArr [BusNumber] + 0.015f)
			Speed.fillAmount += 0.01f;
		if (Acceleration.fillAmount > ACCArr [BusNumber] && Acceleration.fillAmount > ACCArr [BusNumber] + 0.015f)
			Acceleration.fillAmount -= 0.01f;
		else if (Acceleration.fillAmount < ACCArr [BusNumber] && Acceleration.fillAmount < ACCArr [BusNumber] + 0.015f)
			Acceleration.fillAmount += 0.01f;
		if (Hand.fillAmount > HandArr [BusNumber] && Hand.fillAmount > HandArr [BusNumber] + 0.015f)
			Hand.fillAmount -= 0.01f;
		else if (Hand.fillAmount < HandArr [BusNumber] && Hand.fillAmount < HandArr [BusNumber] + 0.015f)
			Hand.fillAmount += 0.01f;
		if (Power.fillAmount > PowerArr [BusNumber] && Power.fillAmount > PowerArr [BusNumber] + 0.015f)
			Power.fillAmount -= 0.01f;
		else if (Power.fillAmount < PowerArr [BusNumber] && Power.fillAmount < PowerArr [BusNumber] + 0.015f)
			Power.fillAmount += 0.01f;
	}

	public void OnClickNext()
	{
		// Saves the shown bus index under "VS" before leaving.
		PlayerPrefs.SetInt ("VS", BusNumber);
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

	public GameObject[] Busues= new GameObject[0];

	
	/// <summary>
	/// At bus 0 no bus changes; the handler only hides Lock and refreshes the price. Stepping from
	/// 1 to 0 does not read the lock flag. From buses 2–5 it steps back one bus, swaps which object
	/// is active and sets Lock and UnlockBtn from the saved flag.
	/// </summary>
	public void OnClickLeft()
	{
		if (BusNumber == 0) {
			Lock.SetActive (false);
			priceTxt.text = VehicalPrices [BusNumber].ToString ();
		} else if (BusNumber == 1) {
			Busues [BusNumber].SetActive (false);
			BusNumber -= 1;
			Busues [BusNumber].SetActive (true);
			lockKey = "V" + BusNumber + "L";
			priceTxt.text = VehicalPrices [BusNumber].ToString ();
		} else if (BusNumber == 2) {
			Busues [BusNumber].SetActive (false);
			BusNumber -= 1;
			Busues [BusNumber].SetActive (true);
			lockKey = "V" + BusNumber + "L";
			if (PlayerPrefs.GetInt (lockKey) == 0) {
				Lock.SetActive (true);
				UnlockBtn.SetActive (true);
			} else {
				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}
			priceTxt.text = VehicalPrices [BusNumber].ToString ();
		} else if (BusNumber == 3) {
			Busues [BusNumber].SetActive (false);
			BusNumber -= 1;
			Busues [BusNumber].SetActive (true);
			lockKey = "V" + BusNumber + "L";
			if (PlayerPrefs.GetInt (lockKey) == 0) {
				Lock.SetActive (true);
				UnlockBtn.SetActive (true);
			} else {
				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}
			priceTxt.text = VehicalPrices [BusNumber].ToString ();
		} else if (BusNumber == 4) {
			Busues [BusNumber].SetActive (false);
			BusNumber -= 1;
			Busues [BusNumber].SetActive (true);
			lockKey = "V" + BusNumber + "L";
			if (PlayerPrefs.GetInt (lockKey) == 0) {
				Lock.SetActive (true);
				UnlockBtn.SetActive (true);
			} else {
				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}
			priceTxt.text = VehicalPrices [BusNumber].ToString ();
		} else if (BusNumber == 5) {
			Busues [BusNumber].SetActive (false);
			BusNumber -= 1;
			Busues [BusNumber].SetActive (true);
			lockKey = "V" + BusNumber + "L";
			if (PlayerPrefs.GetInt (lockKey) == 0) {
				Lock.SetActive (true);
				UnlockBtn.SetActive (true);
			} else {
				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}
			priceTxt.text = VehicalPrices [BusNumber].ToString ();

		}
	}
	/// <summary>
	/// Steps forward one bus from buses 0–4, with the same swap and lock check as OnClickLeft. At
	/// bus 5, the last, it only refreshes the price.
	/// </summary>
	public void OnClickRight()
	{
		if (BusNumber == 0) {
			Busues [BusNumber].SetActive (false);
			BusNumber += 1;
			Busues [BusNumber].SetActive (true);
			lockKey = "V" + BusNumber + "L";
			if (PlayerPrefs.GetInt (lockKey) == 0) {
				Lock.SetActive (true);
				UnlockBtn.SetActive (true);
			} else {
				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}
			priceTxt.text = VehicalPrices [BusNumber].ToString ();
		} else if (BusNumber == 1) {
			Busues [BusNumber].SetActive (false);
			BusNumber += 1;
			Busues [BusNumber].SetActive (true);
			lockKey = "V" + BusNumber + "L";
			if (PlayerPrefs.GetInt (lockKey) == 0) {
				Lock.SetActive (true);
				UnlockBtn.SetActive (true);
			} else {
				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}
			priceTxt.text = VehicalPrices [BusNumber].ToString ();
		} else if (BusNumber == 2) {
			Busues [BusNumber].SetActive (false);
			BusNumber += 1;
			Busues [BusNumber].SetActive (true);
			lockKey = "V" + BusNumber + "L";
			if (PlayerPrefs.GetInt (lockKey) == 0) {
				Lock.SetActive (true);
				UnlockBtn.SetActive (true);
			} else {
				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}
			priceTxt.text = VehicalPrices [BusNumber].ToString ();
		} else if (BusNumber == 3) {
			Busues [BusNumber].SetActive (false);
			BusNumber += 1;
			Busues [BusNumber].SetActive (true);
			lockKey = "V" + BusNumber + "L";
			if (PlayerPrefs.GetInt (lockKey) == 0) {
				Lock.SetActive (true);
				UnlockBtn.SetActive (true);
			} else {
				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}
			priceTxt.text = VehicalPrices [BusNumber].ToString ();
		} else if (BusNumber == 4) {
			Busues [BusNumber].SetActive (false);
			BusNumber += 1;
			Busues [BusNumber].SetActive (true);
			lockKey = "V" + BusNumber + "L";
			if (PlayerPrefs.GetInt (lockKey) == 0) {
				Lock.SetActive (true);
				UnlockBtn.SetActive (true);
			} else {
				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}
			priceTxt.text = VehicalPrices [BusNumber].ToString ();
		} else if (BusNumber == 5) {
			priceTxt.text = VehicalPrices [BusNumber].ToString ();

		}
	}
	/// <summary>
	/// Rereads the saved coin total so it reflects changes made since Start, then buys if the total
	/// covers the price. For example, 1200 coins against a price of 1000 saves 200, sets the
	/// current bus's flag to 1, sets MainUtill.PlayBuySound and hides the lock. Otherwise it only
	/// shows the insufficent object.
	/// </summary>
	public void OnclickBuy()
	{
		playercoins = PlayerPrefs.GetInt ("PlayerCoins");
		print (BusNumber);
		if (playercoins >= VehicalPrices [BusNumber]) {
			playercoins -= VehicalPrices [BusNumber];
			PlayerPrefs.SetInt ("PlayerCoins", playercoins);
			MainUtill.PlayBuySound = true;
			PlayerPrefs.SetInt ("V" + BusNumber + "L", 1);
			userCoin.text = playercoins.ToString();  
			Lock.SetActive (false);
			UnlockBtn.SetActive (false);
		} else {
			insufficent.SetActive (true);
		}
	}
}
