/*
 * Tutorial screen controller. At start both button labels get a font size scaled to screen width.
 * Next and Back each play a click through the AudioSource on the "A_Sound(Clone)" object. They
 * then toggle _picTut, step _page with wrap-around and put _back[_page] on the "Image_Tut" image.
 * The last handler plays a click and loads the named scene.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pages through the tutorial images in _back, wrapping at both ends. _page starts at 0, so the first
/// Next shows _back[1].
/// </summary>
public class MainCode_Tut : MonoBehaviour {
	

	
	int _page;
	
	public Text _textButton1;
	public Text _textButton2;
    public GameObject _picTut;
	public Sprite[] _back = new Sprite[4];
	void Start () {
		// Integer division by 15, so a 1080 px wide screen gives 72.
		_textButton1.fontSize = Screen.width/15;
		_textButton2.fontSize = Screen.width/15;
	}
	
	public void Function_Next(){
		GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("A_Sound(Clone)").GetComponent<Module_MusicSound>().S_ButtonNext);
        // Deactivating and reactivating in the same call runs _picTut through its disable and
        // enable again.
        _picTut.SetActive(false);
        _picTut.SetActive(true);
		_page ++;
		// With four sprites, page 3 steps to 4 and wraps back to 0.
		if(_page==_back.Length){
			_page = 0;
		}
		GameObject.Find("Image_Tut").GetComponent<Image>().sprite = _back[_page];
	}
	
	public void Function_Back(){
		GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("A_Sound(Clone)").GetComponent<Module_MusicSound>().S_ButtonBack);
        _picTut.SetActive(false);
        _picTut.SetActive(true);
		_page --;
		// From page 0 the step goes to -1 and wraps to the last index, 3 for four sprites.
		if(_page<0){
			_page = _back.Length-1;
		}
		GameObject.Find("Image_Tut").GetComponent<Image>().sprite = _back[_page];
	}
	
	public void Funtion_OpenScene(string _name){
		GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("A_Sound(Clone)").GetComponent<Module_MusicSound>().S_ButtonBack);
		// The "A_Sound" object's Module_MusicSound calls DontDestroyOnLoad, so it survives this
		// scene change.
		Application.LoadLevel(_name);
	}
}
