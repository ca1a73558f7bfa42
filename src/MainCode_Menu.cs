/*
 * Handles the main menu buttons: loading scenes with a click sound, opening links and sharing, and
 * on start it sets the vibrate preference's first-run default.
 */
using UnityEngine;

public class MainCode_Menu : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		Time.timeScale = 1;
		// An unset key reads as an empty string, so vibration starts as on.
		if (PlayerPrefs.GetString("vibrate") == string.Empty)
		{
			PlayerPrefs.SetString("vibrate", "yes");
			PlayerPrefs.Save();
		}
	}
	
	public void Function_OpenScene(string _name)
	{
		GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("A_Sound(Clone)").GetComponent<Module_MusicSound>().S_ButtonNext);
		// The first request for "Difficult" while LanDau is unset loads Tutorial instead and
		// stores LanDau, so later requests go straight to Difficult.
		if (PlayerPrefs.GetString ("LanDau") == string.Empty && _name == "Difficult")
		{
			Application.LoadLevel("Tutorial");
			PlayerPrefs.SetString ("LanDau", "khong");
			PlayerPrefs.Save();
		}
		else
		{
			Application.LoadLevel(_name);
		}
	}

	public void Function_OpenLink(string _name)
	{
		Application.OpenURL (_name);
	}

	public void Function_Share(string _link)
	{
		Maincode_GoogleAdmod.Function_ShareFacebook(_link);
	}
}
