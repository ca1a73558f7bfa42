/*
 * Scales the menu labels once at start: the first to width/8, the others to width/15.
 */
using UnityEngine;
using UnityEngine.UI;
public class Text_Menu : MonoBehaviour {

	public Text _text1;
	public Text _text2;
	public Text _text3;
	
	void Start () {
		_text1.fontSize = Screen.width/8;
		_text2.fontSize = Screen.width/15;
		_text3.fontSize = Screen.width/15;
	}
	
	  void Update () {
	}
}
