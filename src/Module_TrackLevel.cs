/*
 * Sets up one song row in level selection. At start it sizes the row texts and decides from
 * _IdSong and _star whether the play button looks playable. The play handler reads that sprite
 * back as the lock state. When playable, it copies this row's song settings into
 * MainCode_Gameplay's static fields, plays two clips and loads Gameplay.
 */
using UnityEngine;
using UnityEngine.UI;
public class Module_TrackLevel : MonoBehaviour {

	public int _IdSong;
	public Sprite _buttonPlay;
	public Sprite _buttonLock;
	public int _star;
	public float _timeDelay;
	public float _tempo;
	public string _nameSong;
	public int _maxNote;
	
	public Text _textNameSong;
	public Text _textSocre;
	
	void Start () {

        _textNameSong.fontSize = Screen.width / 15;
        _textSocre.fontSize = Screen.width / 18;
		
		// Song 0 is always playable. With no stars yet, its button Animator is switched on.
		if(_IdSong==0){
			transform.FindChild("Button_Play").GetComponent<Image>().sprite = _buttonPlay;
			if(_star==0){
				transform.FindChild("Button_Play").GetComponent<Animator>().enabled = true;
			}
		}else{
			// Other songs become playable once _star is nonzero. Otherwise the row is tinted red,
			// its texts go grey and the button keeps its scene sprite.
			if(_star!=0){
				transform.FindChild("Button_Play").GetComponent<Image>().sprite = _buttonPlay;
			}else{
				GetComponent<Image>().color = Color.red;
				transform.FindChild("Text_NameSong").GetComponent<Text>().color = Color.gray;
				transform.FindChild("Text_Score").GetComponent<Text>().color = Color.gray;
			}
		}
	}
	


	public void Function_ButtonPlay(){
		// A button counts as playable if it shows this row's _buttonPlay or the one held by
		// MainCode_LevelSelection on the "CODE" object. Any other sprite plays the back click.
		if((transform.FindChild("Button_Play").GetComponent<Image>().sprite == _buttonPlay)||(transform.FindChild("Button_Play").GetComponent<Image>().sprite == GameObject.Find("CODE").GetComponent<MainCode_LevelSelection>()._buttonPlay)){
			MainCode_Gameplay._setTimeDelay = _timeDelay;
			MainCode_Gameplay._setTimeTempo = _tempo;
			MainCode_Gameplay._nameSong = _nameSong;
			MainCode_Gameplay._maxBornNote = _maxNote;
			MainCode_Gameplay._idSong = _IdSong;
			GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("A_Sound(Clone)").GetComponent<Module_MusicSound>().S_ButtonNext);
			GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("A_Sound(Clone)").GetComponent<Module_MusicSound>()._Intro);
			Application.LoadLevel("Gameplay");
		}else{
			GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("A_Sound(Clone)").GetComponent<Module_MusicSound>().S_ButtonBack);
		}
	}
}
