/*
 * Builds the song list for the level select screen. Start resets the time scale, sizes the grid
 * cells, then creates one track entry for each song in the XML chosen by the two static strings on
 * MainCode_Difficult. Each entry takes its id, name, tempo, delay and note count from the bundled
 * TextAsset. Its score and star count are read back from a saved XML file by Function_LoadScore
 * and Function_LoadStar, which pick that file using the same two strings. Both sources are indexed
 * by the same song position i, so their song elements must be in the same order.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;

public class MainCode_LevelSelection : MonoBehaviour
{
	/// <summary>
	/// The prefab cloned once per song; it must carry Module_TrackLevel and children named
	/// Text_Score, Text_NameSong, Star_1, Star_2, Star_3 and Button_Play, or the lookups below
	/// fail.
	/// </summary>
	public GameObject 	_track;
	public Sprite 		_buttonPlay;

	/// <summary>
	/// There is one song list for each voice and difficulty; Function_LoadTrack picks one by
	/// MainCode_Difficult._MusicForMale ("yes" or "no") and _chooseDifficult ("easy", "nomar" or
	/// "hard").
	/// </summary>
	public TextAsset            Xml_Male_Easy;
	public TextAsset            Xml_Male_Nomar;
	public TextAsset            Xml_Male_Hard;                                     
	public TextAsset            Xml_Female_Easy;
	public TextAsset            Xml_Female_Nomar;
	public TextAsset            Xml_Female_Hard;

	void Start()
	{
		// Sets normal game speed on entering this scene, whatever value an earlier scene left.
		Time.timeScale = 1;
		Function_ResizeScroll (); 
		Function_LoadTrack (); 
	} 

	void Function_ResizeScroll() // dieu chinh kich thuoc cuon
	{
		// Cell width comes from screen height and cell height from screen width; for example, a
		// 1920x1080 landscape screen gives cells of 1080*0.55 = 594 by 1920*0.2 = 384.
		GameObject.Find ("TrackGroup").GetComponent<GridLayoutGroup> ().cellSize = new Vector2 ((Screen.height*0.55f),(Screen.width*0.2f));
	}

	void Function_LoadTrack()  // Load data track song
	{
		XmlDocument tempDocument = new XmlDocument();
        // If either static string holds any other value, no LoadXml runs and DocumentElement below
        // is null, so the loop throws on its first access.
        if (MainCode_Difficult._MusicForMale == "yes")
        {
            if (MainCode_Difficult._chooseDifficult == "easy")
            {
                tempDocument.LoadXml(Xml_Male_Easy.text);
            }
            else if (MainCode_Difficult._chooseDifficult == "nomar")
            {
                tempDocument.LoadXml(Xml_Male_Nomar.text);
            }
            else if (MainCode_Difficult._chooseDifficult == "hard")
            {
                tempDocument.LoadXml(Xml_Male_Hard.text);
            }
        }
        else if (MainCode_Difficult._MusicForMale == "no")
        {
            if (MainCode_Difficult._chooseDifficult == "easy")
            {
                tempDocument.LoadXml(Xml_Female_Easy.text);
            }
            else if (MainCode_Difficult._chooseDifficult == "nomar")
            {
                tempDocument.LoadXml(Xml_Female_Nomar.text);
            }
            else if (MainCode_Difficult._chooseDifficult == "hard")
            {
                tempDocument.LoadXml(Xml_Female_Hard.text);
            }
        }

		XmlNode node = tempDocument.DocumentElement;

		// Each child of the root is one song, and its own children are read by position: 0 is the
		// name, 1 the tempo, 2 the delay and 4 the maximum note count; element 3 is not read here.
		for (int i = 0; i <= node.ChildNodes.Count-1; i++) 
		{
			GameObject _newSong = Instantiate (_track) as GameObject;
			_newSong.GetComponent<Module_TrackLevel> ()._IdSong = i;
			_newSong.GetComponent<Module_TrackLevel> ()._nameSong = node.ChildNodes [i].ChildNodes [0].InnerText;
			// float.Parse uses the current culture, so the delay and tempo text must use that
			// culture's decimal separator.
			_newSong.GetComponent<Module_TrackLevel> ()._timeDelay = float.Parse (node.ChildNodes [i].ChildNodes [2].InnerText);
			_newSong.GetComponent<Module_TrackLevel> ()._tempo = float.Parse (node.ChildNodes [i].ChildNodes [1].InnerText);
			_newSong.GetComponent<Module_TrackLevel> ()._maxNote = int.Parse (node.ChildNodes [i].ChildNodes [4].InnerText);
			// Function_LoadScore opens and parses the saved file again on every call, and
			// Function_LoadStar does the same below, once or twice per song.
			_newSong.transform.FindChild ("Text_Score").GetComponent<Text> ().text = "Score: "+ Function_LoadScore(i);
			// Assigning transform.parent keeps the world position, and the GridLayoutGroup on
			// TrackGroup then places the entry in its cell.
			_newSong.transform.parent = GameObject.Find ("TrackGroup").transform;
			_newSong.transform.FindChild ("Text_NameSong").GetComponent<Text>().text = node.ChildNodes[i].ChildNodes[0].InnerText;

			// The saved star count decides how many of the three star images are lit: lit ones
			// turn white, the rest dark grey (0.2). A value outside 0 to 3 leaves the prefab's
			// colours and _star unchanged, and a count of 0 also leaves _star unset.
			switch(Function_LoadStar(i))
			{
			case 0: 
				_newSong.transform.FindChild ("Star_1").GetComponent<Image>().color = new Color(0.2f,0.2f,0.2f,1);
				_newSong.transform.FindChild ("Star_2").GetComponent<Image>().color = new Color(0.2f,0.2f,0.2f,1);
				_newSong.transform.FindChild ("Star_3").GetComponent<Image>().color = new Color(0.2f,0.2f,0.2f,1);
				// A song with no stars gets the play sprite and its animation only when the song
				// before it has at least one star. For example, song 3 with 0 stars after song 2
				// with 2 stars is shown as playable. Song 0 never enters this branch, so it keeps
				// the prefab's button.
				if (i != 0 && Function_LoadStar(i-1) != 0)
				{
					_newSong.transform.FindChild("Button_Play").GetComponent<Image>().sprite = _buttonPlay;
					_newSong.transform.FindChild("Button_Play").GetComponent<Animator>().enabled = true;
				}
			break; 
			case 1: 
				_newSong.transform.FindChild ("Star_1").GetComponent<Image>().color = Color.white;
				_newSong.transform.FindChild ("Star_2").GetComponent<Image>().color = new Color(0.2f,0.2f,0.2f,1);
				_newSong.transform.FindChild ("Star_3").GetComponent<Image>().color = new Color(0.2f,0.2f,0.2f,1);
				_newSong.GetComponent<Module_TrackLevel>()._star = 1;
			break; 
			case 2: 
				_newSong.transform.FindChild ("Star_1").GetComponent<Image>().color = Color.white;
				_newSong.transform.FindChild ("Star_2").GetComponent<Image>().color = Color.white;
				_newSong.transform.FindChild ("Star_3").GetComponent<Image>().color = new Color(0.2f,0.2f,0.2f,1);
				_newSong.GetComponent<Module_TrackLevel>()._star = 2;
			break; 
			case 3: 
				_newSong.transform.FindChild ("Star_1").GetComponent<Image>().color = Color.white;
				_newSong.transform.FindChild ("Star_2").GetComponent<Image>().color = Color.white;
				_newSong.transform.FindChild ("Star_3").GetComponent<Image>().color = Color.white;
				_newSong.GetComponent<Module_TrackLevel>()._star = 3;
			break; 
			}
			
		}
	}

	/// <summary>
	/// Plays the back-button sound through the A_Sound(Clone) object and then loads the named
	/// scene; that object must exist in the scene, or the lookup throws before the load.
	/// </summary>
	public void  Function_OpenScene(string _name)
	{
		GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("A_Sound(Clone)").GetComponent<Module_MusicSound>().S_ButtonBack);
		Application.LoadLevel(_name);
	}
	
	/// <summary>
	/// Returns the star count of song _id, read from child element 1 of that song in the saved data
	/// file. The path comes from Mode_PathXml by the same voice and difficulty rules used in
	/// Function_LoadTrack.
	/// </summary>
	int Function_LoadStar(int _id)
	{
		XmlDocument _document = new XmlDocument ();
        if (MainCode_Difficult._MusicForMale == "yes")
        {
            if (MainCode_Difficult._chooseDifficult == "easy")
            {
                _document.Load(Mode_PathXml.Xml_Path_Male_DataSongEasy);
            }
            else if (MainCode_Difficult._chooseDifficult == "nomar")
            {
                _document.Load(Mode_PathXml.Xml_Path_Male_DataSongNomar);
            }
            else if (MainCode_Difficult._chooseDifficult == "hard")
            {
                _document.Load(Mode_PathXml.Xml_Path_Male_DataSongHard);
            }
        }
        else if (MainCode_Difficult._MusicForMale == "no")
        {
            if (MainCode_Difficult._chooseDifficult == "easy")
            {
                _document.Load(Mode_PathXml.Xml_Path_Female_DataSongEasy);
            }
            else if (MainCode_Difficult._chooseDifficult == "nomar")
            {
                _document.Load(Mode_PathXml.Xml_Path_Female_DataSongNomar);
            }
            else if (MainCode_Difficult._chooseDifficult == "hard")
            {
                _document.Load(Mode_PathXml.Xml_Path_Female_DataSongHard);
            }
        }

		XmlNode node = _document.DocumentElement;
		// Throws if _id is past the saved file's song count or if the text is not an integer.
		return int.Parse (node.ChildNodes [_id].ChildNodes [1].InnerText);
	}

	/// <summary>
	/// Works the same way as Function_LoadStar but returns child element 0, which each entry shows
	/// as "Score: n".
	/// </summary>
	int Function_LoadScore(int _id)
	{
		XmlDocument _document = new XmlDocument ();
        if (MainCode_Difficult._MusicForMale == "yes")
        {
            if (MainCode_Difficult._chooseDifficult == "easy")
            {
                _document.Load(Mode_PathXml.Xml_Path_Male_DataSongEasy);
            }
            else if (MainCode_Difficult._chooseDifficult == "nomar")
            {
                _document.Load(Mode_PathXml.Xml_Path_Male_DataSongNomar);
            }
            else if (MainCode_Difficult._chooseDifficult == "hard")
            {
                _document.Load(Mode_PathXml.Xml_Path_Male_DataSongHard);
            }
        }
        else if (MainCode_Difficult._MusicForMale == "no")
        {
            if (MainCode_Difficult._chooseDifficult == "easy")
            {
                _document.Load(Mode_PathXml.Xml_Path_Female_DataSongEasy);
            }
            else if (MainCode_Difficult._chooseDifficult == "nomar")
            {
                _document.Load(Mode_PathXml.Xml_Path_Female_DataSongNomar);
            }
            else if (MainCode_Difficult._chooseDifficult == "hard")
            {
                _document.Load(Mode_PathXml.Xml_Path_Female_DataSongHard);
            }
        }

		XmlNode node = _document.DocumentElement;
		return int.Parse (node.ChildNodes [_id].ChildNodes [0].InnerText);
	}

}
