/*
 * Runs the settings screen. On start it labels and tints the music, sound and vibrate buttons from
 * their current state, and each button handler flips that state and redraws its button. Music and
 * sound state is the mute flag on the A_Music(Clone) and A_Sound(Clone) AudioSources, while
 * vibration is the "vibrate" string in PlayerPrefs, saved on each change. On is shown in white,
 * off in grey.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainCode_Setting : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
	{
		// The mute flags are read from the live AudioSources rather than from PlayerPrefs, so the
		// labels match whatever those objects hold right now.
		if (GameObject.Find ("A_Music(Clone)").GetComponent<AudioSource> ().mute == false) 
		{
			GameObject.Find ("Button_Music").GetComponentInChildren<Text> ().text = "Music: On";
			GameObject.Find ("Button_Music").GetComponentInChildren<Text> ().color = Color.white;
			GameObject.Find ("Button_Music").GetComponent<Image>().color = Color.white;
		} 
		else 
		{
			GameObject.Find ("Button_Music").GetComponentInChildren<Text> ().text = "Music: Off";
			GameObject.Find ("Button_Music").GetComponentInChildren<Text> ().color = Color.gray;
			GameObject.Find ("Button_Music").GetComponent<Image>().color = Color.gray;
		}
		if (GameObject.Find ("A_Sound(Clone)").GetComponent<AudioSource> ().mute == false) 
		{
			GameObject.Find ("Button_Sound").GetComponentInChildren<Text> ().text = "Sound: On";
			GameObject.Find ("Button_Sound").GetComponentInChildren<Text> ().color = Color.white;
			GameObject.Find ("Button_Sound").GetComponent<Image>().color = Color.white;
		} 
		else 
		{
			GameObject.Find ("Button_Sound").GetComponentInChildren<Text> ().text = "Sound: Off";
			GameObject.Find ("Button_Sound").GetComponentInChildren<Text> ().color = Color.gray;
			GameObject.Find ("Button_Sound").GetComponent<Image>().color = Color.gray;
		}
		// Any stored value other than "yes", including an unset key, shows vibration as off.
		if (PlayerPrefs.GetString ("vibrate") == "yes") 
		{
			GameObject.Find ("Button_Ve").GetComponentInChildren<Text> ().text = "Vibrate: On";
			GameObject.Find ("Button_Ve").GetComponentInChildren<Text> ().color = Color.white;
			GameObject.Find ("Button_Ve").GetComponent<Image>().color = Color.white;
		} 
		else 
		{
			GameObject.Find ("Button_Ve").GetComponentInChildren<Text> ().text = "Vibrate: Off";
			GameObject.Find ("Button_Ve").GetComponentInChildren<Text> ().color = Color.gray;
			GameObject.Find ("Button_Ve").GetComponent<Image>().color = Color.gray;
		}
	}
	
	public void Function_OpenScene(string _name)
	{
		GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("A_Sound(Clone)").GetComponent<Module_MusicSound>().S_ButtonBack);
		Application.LoadLevel(_name);
	}
	
	/// <summary>
	/// The label and the mute flag change together, so the button text keeps matching the music
	/// AudioSource.
	/// </summary>
	public void Function_Music() 
	{
		GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("A_Sound(Clone)").GetComponent<Module_MusicSound>().S_ButtonNext);
		if(GameObject.Find("A_Music(Clone)").GetComponent<AudioSource>().mute == false) 
		{
			GameObject.Find("Button_Music").GetComponentInChildren<Text> ().text = "Music: Off";
			GameObject.Find ("Button_Music").GetComponentInChildren<Text> ().color = Color.gray;
			GameObject.Find ("Button_Music").GetComponent<Image>().color = Color.gray;
			GameObject.Find("A_Music(Clone)").GetComponent<AudioSource>().mute = true;
		}
		else 
		{
			GameObject.Find("A_Music(Clone)").GetComponent<AudioSource>().mute = false;
			GameObject.Find("Button_Music").GetComponentInChildren<Text> ().text = "Music: On";
			GameObject.Find ("Button_Music").GetComponentInChildren<Text> ().color = Color.white;
			GameObject.Find ("Button_Music").GetComponent<Image>().color = Color.white;
		}
	}
	
	/// <summary>
	/// Mutes A_Sound itself, which is also the source that every button click in these scripts
	/// plays through.
	/// </summary>
	public void Function_Sound() 
	{
		GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("A_Sound(Clone)").GetComponent<Module_MusicSound>().S_ButtonNext);
		if(GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().mute  == false )
		{
			GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().mute = true;
			GameObject.Find("Button_Sound").GetComponentInChildren<Text> ().text = "Sound: Off";
			GameObject.Find ("Button_Sound").GetComponentInChildren<Text> ().color = Color.gray;
			GameObject.Find ("Button_Sound").GetComponent<Image>().color = Color.gray;
		}
		else
		{
			GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().mute = false;
			GameObject.Find("Button_Sound").GetComponentInChildren<Text> ().text = "Sound: On";
			GameObject.Find ("Button_Sound").GetComponentInChildren<Text> ().color = Color.white;
			GameObject.Find ("Button_Sound").GetComponent<Image>().color = Color.white;
		}
	}

	public void Function_Vibrate() 
	{
		GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("A_Sound(Clone)").GetComponent<Module_MusicSound>().S_ButtonNext);
		// Any value other than "yes" switches to "yes", so an unset key turns vibration on.
		if(PlayerPrefs.GetString("vibrate") == "yes")
		{
			PlayerPrefs.SetString("vibrate","no");
			PlayerPrefs.Save();
			GameObject.Find("Button_Ve").GetComponentInChildren<Text> ().text = "Vibrate: Off";
			GameObject.Find ("Button_Ve").GetComponentInChildren<Text> ().color = Color.gray;
			GameObject.Find ("Button_Ve").GetComponent<Image>().color = Color.gray;
		}
		else
		{
			PlayerPrefs.SetString("vibrate","yes");
			PlayerPrefs.Save();
			GameObject.Find("Button_Ve").GetComponentInChildren<Text> ().text = "Vibrate: On";
			GameObject.Find ("Button_Ve").GetComponentInChildren<Text> ().color = Color.white;
			GameObject.Find ("Button_Ve").GetComponent<Image>().color = Color.white;
		}
	}

	/// <summary>
	/// Opens a prefilled mail draft through the platform's mail handler.
	/// </summary>
	public void Function_RequetsMail() 
	{
		Application.OpenURL ("mailto:support@gamestudio.example?subject=BeatHit 2016: Request new song.&body=Hello! I want song: ....");
	}

}
