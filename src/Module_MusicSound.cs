/*
 * Holds the sound clips that other scripts pull from the "A_Sound(Clone)" object, and it survives
 * scene loads. The copy named "A_Music(Clone)" restarts _SoundTrack on loop whenever it falls
 * silent outside the Gameplay scene.
 */
using UnityEngine;

public class Module_MusicSound : MonoBehaviour {

	public AudioClip _SoundWin;
	public AudioClip _SoundLose;

	public AudioClip _SoundTrack;
	
	public AudioClip S_ButtonNext;
	public AudioClip S_ButtonBack;

	public AudioClip _Intro;
    public AudioClip S_Star;
    public AudioClip S_CallText;

	void Start () {
		DontDestroyOnLoad(this.gameObject);
	}
	

	void Update () {
		if(this.gameObject.name == "A_Music(Clone)"){
			if(Application.loadedLevelName != "Gameplay"){
				// Only an idle source is restarted, so a track already playing is never cut off.
				if(GetComponent<AudioSource>().isPlaying==false){
					GetComponent<AudioSource>().clip  = _SoundTrack;
					GetComponent<AudioSource>().loop = true;
					GetComponent<AudioSource>().Play();
				}
			}
		}
	}
}
