/*
 * Scales the settings labels once at start: three to width/12 and the fourth to width/14. For
 * example, 840 px gives 70 and 60.
 */
using UnityEngine;
using UnityEngine.UI;
public class Text_Setting : MonoBehaviour {

	public Text _text1;
	public Text _text2;
	public Text _text3;
	public Text _text4;
	void Start (){
		_text1.fontSize = Screen.width/12;
		_text2.fontSize = Screen.width/12;
		_text3.fontSize = Screen.width/12;
		_text4.fontSize = Screen.width/14;
	}
	
	  void Update () {
	}
}
