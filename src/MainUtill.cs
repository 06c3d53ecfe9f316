/*
 * Seeds default player preferences on first launch, then serves as a set of UI button handlers
 * that toggle panels, open store URLs, quit, and play click or purchase sounds through one audio
 * source. Start writes a default for each missing key, so later GetInt reads find a stored value.
 * Any script can set the static PlayBuySound flag, and Update turns it into one purchase sound on
 * the next frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MainUtill : MonoBehaviour
{
    public AudioSource AS;
    /// <summary>
    /// Must hold at least two clips in the inspector: index 0 is the button click and index 1 the
    /// purchase sound. The empty default would throw on either play call.
    /// </summary>
    public AudioClip[] ACC = new AudioClip[0];
    /// <summary>
    /// Static, so any script can request the purchase sound without a reference to this component.
    /// </summary>
    public static bool PlayBuySound = false;
    public GameObject BlackScreen;
    public GameObject Setting;
    public GameObject Exit;



	void Start ()
    {

        if (PlayerPrefs.HasKey("Control"))
        {
 
        }
        else
        {
            PlayerPrefs.SetInt("Control", 0);
        }

        if (PlayerPrefs.HasKey("Sound"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("Sound", 0);
        }

        if (PlayerPrefs.HasKey("VS"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("VS", 0);
        }

        if (PlayerPrefs.HasKey("MS"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("MS", 0);
        }


        if (PlayerPrefs.HasKey("ML"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("ML", 0);
        }

        // Unlike the other keys, V1L is written as 1 on every start, whether or not it was already
        // saved.
        if (PlayerPrefs.HasKey("V1L"))
        {

            PlayerPrefs.SetInt("V1L", 1);

        }
        else
        {
            PlayerPrefs.SetInt("V1L", 1);
        }

        if (PlayerPrefs.HasKey("V2L"))
        {

        }
        else
        {

            PlayerPrefs.SetInt("V2L", 0);

        }

        if (PlayerPrefs.HasKey("V3L"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("V3L", 0);

        }

        if (PlayerPrefs.HasKey("V4L"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("V4L", 0);

        }

        if (PlayerPrefs.HasKey("V5L"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("V5L", 0);

        }

        if (PlayerPrefs.HasKey("V6L"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("V6L", 0);

        }

        if (PlayerPrefs.HasKey("Mission"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("Mission", 0);

        }

        if (PlayerPrefs.HasKey("PlayerCoins"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("PlayerCoins", 0);

        }


    }
	
	void Update ()
    {

        // The flag is cleared before playing, so one request gives one sound.
        if (PlayBuySound)
        {
            PlayBuySound = false;
            OnBuySound();
        }

    }



    public void DisableGameObject(GameObject Target)
    {

        Target.SetActive(false);
    }

    public void EnableGameObject(GameObject Target)
    {

        Target.SetActive(true);
    }

    public void OnClickExit()
    {

        Exit.SetActive(true);

    }


    public void OnClickSetting()
    {

        Setting.SetActive(true);

    }

    public void OnClickMoreGames()
    {

        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sydevio+Studio");
      
    }

    public void OnClickRatesUs()
    {

        Application.OpenURL("market://details?id=com.evteno.traintrackconstruction");

    }

    public void OnClickYes()
    {
        Application.Quit();

        

    }

    public void OnBtnClickSound()
    {

        // Setting the clip and calling Play restarts the shared source, which cuts off whatever it
        // was playing.
        AS.clip = ACC[0];
        AS.Play();

    }

    public void OnBuySound()
    {

        AS.clip = ACC[1];

        AS.Play();

    }

}
