/*
 * Keeps one persistent component that seeds default preferences, starts background audio and
 * drives AdMob banner and interstitial ads. Start stores the static instance, writes 1 to the
 * "background" and "sound" keys when absent, plays audio when background is 1, then initializes
 * AdMob, subscribes to interstitial events and requests the first interstitial. When an
 * interstitial closes, the handler quits the app if exit was requested and otherwise loads the
 * next one.
 */
using UnityEngine;
using UnityEngine.UI;
using admob;

public class AdManager : MonoBehaviour{
	public string iphoneBnnerId;
	public string iphoneVideoId;
	public string androidBnnerId;
	public string androidVideoId;
	/// <summary>
	/// Only ShowVideoOnExit sets this, and nothing here clears it, so afterwards every closed
	/// interstitial quits the app.
	/// </summary>
	public bool isExitPressed;
	public static AdManager Instance
	{
		get;
		set;
	}
	void Start() {
		Instance = this;
		DontDestroyOnLoad(gameObject);

		// Seeding the default here means the GetInt check below reads 1 on first launch.
		if (!PlayerPrefs.HasKey ("background")) {
			PlayerPrefs.SetInt ("background", 1);
		}

		if (!PlayerPrefs.HasKey ("sound")) {
			PlayerPrefs.SetInt ("sound", 1);
		}

		if (PlayerPrefs.GetInt ("background") == 1) {
			Instance.playAudio ();
		}
		
		Admob.Instance().initAdmob(androidBnnerId,androidVideoId);
		Admob.Instance().interstitialEventHandler += this.onInterstitialEvent;
		loadVideo();	
	}

	public AudioSource getAudioSource() {
		if (this != null) {
			return GetComponent<AudioSource> ();
		} else {
			return null;
		}
	}

	public void playAudio () {
		GetComponent<AudioSource> ().Play ();
	}

	public void stopAudio () {
		GetComponent<AudioSource> ().Stop ();
	}

	/// <summary>
	/// Every banner method uses the name "defaultBanner", the same name removeBanner passes.
	/// </summary>
	public void ShowBanner(){
		Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_CENTER,5, "defaultBanner");
	}
	public void removeBanner()
	{
		Admob.Instance().removeBanner("defaultBanner");
	}
	public void ShowBannerTop()
	{
		Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_RIGHT,5, "defaultBanner");
	}
	public void ShowBannerBottom()
	{
		Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.BOTTOM_CENTER, 5, "defaultBanner");
	}
	public void ShowVideo(){
		if (Admob.Instance().isInterstitialReady())
		{
			Admob.Instance().showInterstitial();
		}
	}
	public void ShowVideoOnExit()
	{
		isExitPressed = true;
		if (Admob.Instance().isInterstitialReady())
		{
			Admob.Instance().showInterstitial();
		}
		else
		{
			// With no ad ready, no close event will arrive to quit, so quit right away.
			Application.Quit();
		}
	}
	public void loadVideo()
	{
		Admob.Instance().loadInterstitial();
	}
	void onInterstitialEvent(string eventName, string msg)
	{
		Debug.Log("handler onAdmobEvent---" + eventName + "   " + msg);
		if (eventName == AdmobEvent.onAdClosed)
		{
			if (isExitPressed)
			{
				Application.Quit();
			}
			else
			{
				// Loading again after each close keeps an ad ready for the next ShowVideo call.
				Admob.Instance().loadInterstitial();
			}
		}
	}
}
