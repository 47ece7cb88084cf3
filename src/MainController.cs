/*
 * Keeps the attached AudioSource in step with the stored "background" preference by checking it
 * every frame and starting or stopping playback.
 */
using UnityEngine;

public class MainController : MonoBehaviour
{

    public AudioSource audio;

    // Use this for initialization
    void Start()
    {
        audio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        loadSound();
    }

    public void loadSound(){
        if(PlayerPrefs.GetInt("background")==1){
			if(!audio.isPlaying){
				playBackgroundMusic();
			}
		}
		else if(PlayerPrefs.GetInt("background")==0 && audio.isPlaying){
			stopBackgroundMusic();
		}
    }

    public void playBackgroundMusic(){
        audio.Play();
    }

    public void stopBackgroundMusic(){
        audio.Stop();
    }


}
