using UnityEngine;
using UnityEngine.SceneManagement;


public class PauseMenuScript : MonoBehaviour{
	
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	//Resume Button Click
	public void resumeGame(){
		// Time scale must be restored to 1 here, or the match stays frozen after the panel hides.
		Time.timeScale = 1;
		gameObject.SetActive(false);
	}
	
	//Main Menu Button Click
	public void goToMainMenu() {
        Time.timeScale = 1;
        Application.LoadLevel(Constants.SCENE_MAIN_MENU);

    }
	
	//Restart Button Click
	public void restartGame() {
        Time.timeScale = 1;
        Application.LoadLevel(Constants.SCENE_FOOTBALL_MATCH);
    }
	
	//Exit Button Click
	public void exitGame(){
		AdManager.Instance.ShowVideoOnExit();
	}

    public void showPauseMenu(string name) {
        AdManager.Instance.ShowVideo();
        // Setting it to 0 freezes time-scaled movement while the panel is open.
        Time.timeScale = 0;
        gameObject.SetActive(true);
    }
}
