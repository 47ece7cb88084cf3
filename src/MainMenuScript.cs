/*
 * Runs the main menu. On start it hides both popup panels, shows a top banner, and starts or stops
 * the shared audio from the "background" preference. Escape closes the settings panel if it is
 * open and otherwise opens the exit panel. The toggle methods only write the "sound" and
 * "background" preferences, and code that reads those preferences changes the playback.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class MainMenuScript : MonoBehaviour {

	public Image menuSettings;
	public Image menuExit;

	public static bool isShown = false;

	// Use this for initialization
	void Start () {
		SettingsMenuHide();
		ExitMenuHide();
		AdManager.Instance.ShowBannerTop();

		if(PlayerPrefs.GetInt("background")==1){
			
			
			// Checking isPlaying first keeps a track that is already playing from restarting
			// whenever this menu starts again.
			if(!AdManager.Instance.getAudioSource().isPlaying){
				AdManager.Instance.playAudio();
			}
			
		}
		else {
			
			AdManager.Instance.stopAudio();
		}
	}
	
	// Update is called once per frame
	void Update () {
	   	if(Input.GetKeyDown(KeyCode.Escape)){
			if(menuSettings.IsActive()){
				SettingsMenuHide();
			}else{
				ExitMenuShow();
			}
		}
	}

	public void launchGame(){
		Application.LoadLevel(Constants.SCENE_SELECT_PLAYER);
	}

	public void SettingsMenuShow(){
		menuSettings.gameObject.SetActive(true);
	}

	public void ExitMenuShow(){
		menuExit.gameObject.SetActive(true);
	}

	/// <summary>
	/// Escape checks this panel's active state in Update, so hiding it here is what lets the next
	/// Escape open the exit panel.
	/// </summary>
	public void SettingsMenuHide(){
		menuSettings.gameObject.SetActive(false);
	}

	public void ExitMenuHide(){
		menuExit.gameObject.SetActive(false);
	}

	public void SoundTurnOn(){
		PlayerPrefs.SetInt("sound", 1);
	}

	public void SoundTurnOff(){
		PlayerPrefs.SetInt("sound", 0);
	}

	public void MusicTurnOn(){
		PlayerPrefs.SetInt("background", 1);
	}

	public void MusicTurnOff(){
		PlayerPrefs.SetInt("background", 0);
	}

	//Call this method in Exit Game Button Click
	public void exitGame(){
		AdManager.Instance.ShowVideoOnExit();
		
	}

	public void privacyPolicy() {
		Application.OpenURL("https://facebook.com");
	}

	public void rateGame(){
		Application.OpenURL("market://details?id=com.example.soccerleague");
	}

	public void moreGames() {
		Application.OpenURL("http://play.google.com/store/apps/developer?id=Sample+Dev+Team");
	}

	public void rateGameAndExit()
	{
		Application.OpenURL("market://details?id=com.example.soccerleague");
		// The store page opens before the exit video is requested, so one click does both.
		exitGame();
	}
}
