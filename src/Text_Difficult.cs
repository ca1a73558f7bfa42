/*
 * Scales six labels once at start: the _text ones to width/9 and the _ttext ones to width/16, e.g.
 * 720 px gives 80 and 45.
 */
using UnityEngine;
using UnityEngine.UI;
public class Text_Difficult : MonoBehaviour {

	public Text _text1;
	public Text _text2;
	public Text _text3;
	
	public Text _ttext1;
	public Text _ttext2;
	public Text _ttext3;
	void Start () {
		_text1.fontSize = Screen.width/9;
		_text2.fontSize = Screen.width/9;
		_text3.fontSize = Screen.width/9;

		_ttext1.fontSize = Screen.width / 16;
		_ttext2.fontSize = Screen.width / 16;
		_ttext3.fontSize = Screen.width / 16;
	}
	
	  void Update () {
	}
}
