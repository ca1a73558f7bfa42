/*
 * On start, replaces the music and sound objects with fresh instances of the two prefabs; it also
 * loads scenes on request.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainCode_Slash : MonoBehaviour 
{
	public GameObject A_Music;
	public GameObject A_Sound;

	// Use this for initialization
	void Start () 
	{
		try 
		{
			// Destroy takes effect at the end of the frame, so for this frame the old and new
			// clones can share a name.
			Destroy(GameObject.Find("A_Music(Clone)"));
		}
		catch 
		{}
		try 
		{
			Destroy(GameObject.Find("A_Sound(Clone)"));
		}
		catch 
		{}
		Instantiate (A_Music, transform.position, Quaternion.identity);
		Instantiate (A_Sound, transform.position, Quaternion.identity);
	}

	public void Function_OpenScreen(string _name)
	{
		Application.LoadLevel(_name);
	}
}
