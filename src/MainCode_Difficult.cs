/*
 * Drives a difficulty screen: Start reads the saved "musicformale" preference, copies it into the
 * static _MusicForMale, shows the chosen gender button in white and the other in grey, and writes
 * that gender's track count on the three difficulty buttons. Two button handlers switch the
 * preference, play a click sound, save at once and repeat that update. Another handler stores the
 * chosen difficulty in a static field, and the scene opener plays a back or next sound before
 * loading the named scene. Both statics persist across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainCode_Difficult : MonoBehaviour
{
	//12/3/2557->played game who
	public static string _MusicForMale;


	//here num track for each gender
	public int _numTrackMale;
	/// <summary>
	/// Used only for the button labels; for example, 12 becomes "12 Tracks".
	/// </summary>
	public int _numTrackFemale;




	//11ps./6/2557->is difficult can be easy-hard
	static public string _chooseDifficult;


	// Use this for initialization
	void Start()
	{
		// Restores normal time flow on entering this screen, whatever an earlier scene set.
		Time.timeScale = 1f;





		//12/3/2557->check string use for choose music
		//[no data]
		if (PlayerPrefs.GetString ("musicformale") == string.Empty)
		{

			// With nothing saved yet, male is the default, and it is stored so later visits take
			// the "yes" branch.
			_MusicForMale = "yes";
			PlayerPrefs.SetString ("musicformale", "yes");

			PlayerPrefs.Save ();


			
			//21/9/2557(male)

			GameObject.Find ("Button_Male").GetComponent<Image> ().color = Color.white;
			
			
			//24/9/2557
			GameObject.Find ("Button_Female").GetComponent<Image> ().color = Color.gray;


			//21/9/2557(male)
			GameObject.Find ("Button_Easy").transform.FindChild ("Text_Track").GetComponent<Text>().text = _numTrackMale.ToString () + " Tracks";
			
			GameObject.Find ("Button_Nomar").transform.FindChild ("Text_Track").GetComponent<Text>().text = _numTrackMale.ToString () + " Tracks";
			
			GameObject.Find ("Button_Hard").transform.FindChild ("Text_Track").GetComponent<Text>().text = _numTrackMale.ToString () + " Tracks";





		}


		else if (PlayerPrefs.GetString ("musicformale") == "yes")
		{
			_MusicForMale = "yes";
			PlayerPrefs.SetString ("musicformale", "yes");
			PlayerPrefs.Save ();



			//21/9/2557(male)
			
			GameObject.Find ("Button_Male").GetComponent<Image> ().color = Color.white;

			
			//24/9/2557
			GameObject.Find ("Button_Female").GetComponent<Image> ().color = Color.gray;




			GameObject.Find ("Button_Easy").transform.FindChild ("Text_Track").GetComponent<Text>().text = _numTrackMale.ToString () + " Tracks";
			
			GameObject.Find ("Button_Nomar").transform.FindChild ("Text_Track").GetComponent<Text>().text = _numTrackMale.ToString () + " Tracks";
			
			GameObject.Find ("Button_Hard").transform.FindChild ("Text_Track").GetComponent<Text>().text = _numTrackMale.ToString () + " Tracks";




		}



		else if (PlayerPrefs.GetString ("musicformale") == "no")
		{
			// A saved value that is not empty, "yes" or "no" matches no branch, so _MusicForMale
			// keeps its previous value and the buttons stay unchanged.
			_MusicForMale = "no";
			PlayerPrefs.SetString ("musicformale", "no");
			PlayerPrefs.Save ();


			//21/9/2557(male)
			GameObject.Find ("Button_Male").GetComponent<Image> ().color = Color.gray;
			
			
			//24/9/2557
			GameObject.Find ("Button_Female").GetComponent<Image> ().color = Color.white;



	
			// In female mode, all three difficulty buttons show the female track count.
			GameObject.Find ("Button_Easy").transform.FindChild ("Text_Track").GetComponent<Text>().text = _numTrackFemale.ToString () + " Tracks";
			
			GameObject.Find ("Button_Nomar").transform.FindChild ("Text_Track").GetComponent<Text>().text = _numTrackFemale.ToString () + " Tracks";
			
			GameObject.Find ("Button_Hard").transform.FindChild ("Text_Track").GetComponent<Text>().text = _numTrackFemale.ToString () + " Tracks";


		}
	}



	/*11/6/2557->click get string*/
	public void Function_ChooseDifficult(string _Difficult)
	{
		// Static, so the choice outlives the scene load done by Function_OpenSceen; the string is
		// stored as given, without checks.
		_chooseDifficult = _Difficult;
		
	}


	/*11/6/2557->open new scene*/
	public void Function_OpenSceen(string _name)
	{

		// Only the exact name "Menu" gets the back sound; any other scene name counts as forward
		// and gets the next sound.
		if (_name == "Menu")
		{
			//over scene back<<<<<<<<<<<<<<<<<
			
			GameObject.Find ("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find ("A_Sound(Clone)").GetComponent<Module_MusicSound>().S_ButtonBack);
			
			
			
		}


		else//over scene next[play]
		{
			GameObject.Find ("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find ("A_Sound(Clone)").GetComponent<Module_MusicSound>().S_ButtonNext);
			
			
			
			
			
		}



		// Shared by both branches, so each call ends by loading the named scene.
		Application.LoadLevel (_name);


	}



	/*12/3/2557->change music  for male*/
	public void Function_MusicForMale()
	{



		// If no object named "A_Sound(Clone)" exists, this throws before the labels, static or
		// preference change.
		GameObject.Find ("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find ("A_Sound(Clone)").GetComponent<Module_MusicSound>().S_ButtonNext);







		GameObject.Find ("Button_Easy").transform.FindChild ("Text_Track").GetComponent<Text>().text = _numTrackMale.ToString () + " Tracks";
		
		GameObject.Find ("Button_Nomar").transform.FindChild ("Text_Track").GetComponent<Text>().text = _numTrackMale.ToString () + " Tracks";
		
		GameObject.Find ("Button_Hard").transform.FindChild ("Text_Track").GetComponent<Text>().text = _numTrackMale.ToString () + " Tracks";




		// Sets the same static, preference and button colours as Start's "yes" branch, so the
		// screen looks the same on the next visit.
		_MusicForMale = "yes";
		PlayerPrefs.SetString ("musicformale", "yes");

		PlayerPrefs.Save ();



		GameObject.Find ("Button_Male").GetComponent<Image> ().color = Color.white;
							
	
		GameObject.Find ("Button_Female").GetComponent<Image> ().color = Color.gray;
	}




	/*12/3/2557->change music  for female*/
	public void Function_MusicForFemale()
	{


		GameObject.Find ("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find ("A_Sound(Clone)").GetComponent<Module_MusicSound>().S_ButtonNext);







		GameObject.Find ("Button_Easy").transform.FindChild ("Text_Track").GetComponent<Text>().text = _numTrackFemale.ToString () + " Tracks";
		
		GameObject.Find ("Button_Nomar").transform.FindChild ("Text_Track").GetComponent<Text>().text = _numTrackFemale.ToString () + " Tracks";
		
		GameObject.Find ("Button_Hard").transform.FindChild ("Text_Track").GetComponent<Text>().text = _numTrackFemale.ToString () + " Tracks";





		// Mirrors Function_MusicForMale with "no", matching Start's "no" branch.
		_MusicForMale = "no";
		PlayerPrefs.SetString ("musicformale", "no");

		PlayerPrefs.Save ();




		GameObject.Find ("Button_Male").GetComponent<Image> ().color = Color.gray;

		//24/9/2557
		GameObject.Find ("Button_Female").GetComponent<Image> ().color = Color.white;
	}

}
