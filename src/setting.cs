/*
 * Applies and saves the control-scheme and sound preferences, keeping the tick markers, the on/off
 * buttons and the RCC_Settings steering flags in step. Start replays the saved choices through the
 * same click handlers, so each handler's UI and side effects also run at load.
 */
using UnityEngine;

public class setting : MonoBehaviour {
	public GameObject SoundOn;
	public GameObject SoundOf;
	public GameObject OnClickUI;
	public GameObject OnClickSteering;
	public GameObject OnClickTilt;


	public GameObject UITick;
	public GameObject SteeringTick;
	public GameObject TiltTick;





	void Start ()
	{
		// GetInt returns 0 for a missing key, so a first run picks the UI scheme. A stored value
		// outside 0 to 2 leaves the ticks and steering flags unchanged.
		if (PlayerPrefs.GetInt ("Control") == 0) {
			OnClickUiButton ();
		
		} else if (PlayerPrefs.GetInt ("Control") == 1) {
		
			OnClickSteeringButton ();
		
		} else if (PlayerPrefs.GetInt ("Control") == 2) {
		
			OnClickTiltButton ();
		
		}

		// 0 means sound on and 1 means off; any other value applies neither handler.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
		
			OnClickSoundon ();
		
		} else if (PlayerPrefs.GetInt ("Sound") == 1) {
		
			OnClickSoundof ();
		
		}










	}

	
	void Update () {
	
	}

	public void OnClickUiButton()
	{

		UITick.SetActive (true);
		SteeringTick.SetActive (false);
		TiltTick.SetActive (false);

		PlayerPrefs.SetInt ("Control",0);




		RCC_Settings.Instance.useAccelerometerForSteering = false;
		RCC_Settings.Instance.useSteeringWheelForSteering = false;

	}

	public void OnClickSteeringButton()
	{

		UITick.SetActive (false);
		SteeringTick.SetActive (true);
		TiltTick.SetActive (false);
		PlayerPrefs.SetInt ("Control",1);

		RCC_Settings.Instance.useAccelerometerForSteering = false;
		RCC_Settings.Instance.useSteeringWheelForSteering = true;

	}

	public void OnClickTiltButton()
	{


		UITick.SetActive (false);
		SteeringTick.SetActive (false);
		TiltTick.SetActive (true);
		PlayerPrefs.SetInt ("Control",2);

		RCC_Settings.Instance.useAccelerometerForSteering = true;
		RCC_Settings.Instance.useSteeringWheelForSteering = false;
	}
	public void OnClickSoundon()
	{
		
		// Each sound handler shows one of the two button objects, hides the other, and sets the
		// global listener volume to 1 or 0.
		SoundOf.SetActive (true);
		SoundOn.SetActive (false);
		AudioListener.volume = 1f;
		PlayerPrefs.SetInt ("Sound",0);
		
	}
	
	public void OnClickSoundof()
	{
		
		SoundOf.SetActive (false);
		SoundOn.SetActive (true);
		AudioListener.volume = 0f;
		PlayerPrefs.SetInt ("Sound",1);

		
	}
}
