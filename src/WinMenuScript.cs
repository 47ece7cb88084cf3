using UnityEngine;
/// <summary>
/// Pause menu that freezes the match by setting the time scale to 0.
/// </summary>
public class WinMenuScript : MonoBehaviour
{
    private float savedTimeScale;
    // Use this for initialization
    void Start()
    {
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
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
        // The time scale carries over to the next scene, so it is restored before leaving.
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
        AdManager.Instance.ShowVideo();
        // Stored before zeroing, when the menu opens, so the resume buttons bring back the earlier
        // speed. If they run before any pause, the stored value is 0 and time stays frozen.
        if (!gameObject.activeSelf)
            savedTimeScale = Time.timeScale;
        Time.timeScale = 0;
        gameObject.SetActive(true);
    }
}
