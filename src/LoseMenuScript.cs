/*
 * Menu panel that starts hidden, freezes time when shown by Escape, and on a button press shows an
 * ad, restores the saved time scale, then hides or loads a scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoseMenuScript : MonoBehaviour
{
	private float savedTimeScale;
	// Use this for initialization
	void Start ()
	{
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			showPauseMenu("abc");
			
		}
	}
	public void resumeGame()
	{
		AdManager.Instance.ShowVideo();
		Time.timeScale = savedTimeScale;
		gameObject.SetActive(false);
	}
	
	public void goToMainMenu()
	{
		AdManager.Instance.ShowVideo();
		Time.timeScale = savedTimeScale;
		Application.LoadLevel(Constants.SCENE_MAIN_MENU);
	}
	
	public void restartGame()
	{
		AdManager.Instance.ShowVideo();
		Time.timeScale = savedTimeScale;
		Application.LoadLevel(Constants.SCENE_FOOTBALL_MATCH);
	}
	
	public void exitGame()
	{
		AdManager.Instance.ShowVideoOnExit();
	}
	
	public void showPauseMenu(string name)
	{
		// Saved only while hidden, so a second Escape doesn't store the frozen 0 as the time scale
		// to restore.
		if(!gameObject.activeSelf)
			savedTimeScale = Time.timeScale;
		Time.timeScale = 0f;
		gameObject.SetActive(true);
	}
}
