/*
 * Controls a menu panel that resets the time scale and fades its black overlay out when enabled.
 * On Next it fades the overlay in, shows the next panel and hides itself a moment later, and two
 * handlers open store pages.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class PanalController : MonoBehaviour {

	public GameObject Current, Next, Back, BlackScreen;

	void OnEnable()
	{
        // Invoke runs on scaled time, so without this reset a zero time scale would keep
        // DisableBlackScreen from ever firing.
        Time.timeScale = 1;
		LeanTween.alpha(BlackScreen.GetComponent<RectTransform>(), 0f, 0.25f);
		Invoke ("DisableBlackScreen", 0.25f);
	}
	void DisableBlackScreen()
	{
		BlackScreen.SetActive(false);
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void OnClickNext()
	{
		BlackScreen.SetActive (true);
		LeanTween.alpha(BlackScreen.GetComponent<RectTransform>(),1f, 0.25f);
		Next.SetActive (true);
        // Current is hidden 0.1 s after Next is shown rather than at once.
        Invoke("DisableCurrent", 0.1f);
	}
    public void DisableCurrent()
    {
        Current.SetActive(false);
    }
	public void OnClickBack()
	{
	}
    
	public void OnClickExit()
	{
		
		
	}
    public void OnSetting()
    {
       
    }
	public void OnClickMoreGames()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Dalbevan+Gaming+Master");
	}

	public void OnClickRatesUs()
	{
		Application.OpenURL("market://details?id=com.peldenor.citycoachbussimulatorusa");
	}
}
