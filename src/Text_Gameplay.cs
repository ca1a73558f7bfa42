/*
 * Sizes every gameplay label once at start from the screen width, using integer division. Most
 * labels get width/15. The song-time label gets width/11, the pause and game-over content labels
 * width/10, and _time width/3. Nothing is updated after start, so a later change in resolution
 * leaves the sizes as they were.
 */
using UnityEngine;
using UnityEngine.UI;
public class Text_Gameplay : MonoBehaviour {

	public Text _textScore;
	public Text _textNameSong;

	public Text _GoText1;
	public Text _GoText2;

	public Text _CoText11;
	public Text _CoScore;
	public Text _CoCombo;
	public Text _CoText1;
	public Text _CoText2;
	public Text _CoText3;
	public Text _CoText4;
	public Text _CoText5;

	public Text _PauText1;
	public Text _PauText2;

	public Text Combo;
	public Text _time;

	public Text _textContentPasue;
    public Text _textContentGameOver;
    public Text _textTimeSong;
	// Use this for initialization
	void Start () {
        _textTimeSong.fontSize = Screen.width / 11;
        _textContentPasue.fontSize = Screen.width/10;
        _textContentGameOver.fontSize = Screen.width / 10;
		// The _time label is by far the largest: a 1080 px wide screen gives 360.
		_time.fontSize = Screen.width / 3;
		Combo.fontSize = Screen.width/15;
		_textNameSong.fontSize = Screen.width /15;
		// Integer division truncates, so a 1000 px wide screen gives 66 rather than 66.67.
		_textScore.fontSize = Screen.width /15;

		_GoText1.fontSize = Screen.width /15;
		_GoText2.fontSize = Screen.width /15;

		_CoText11.fontSize = Screen.width /15;
		_CoScore.fontSize = Screen.width /15;
		_CoCombo.fontSize = Screen.width /15;
		_CoText1.fontSize = Screen.width /15;
		_CoText2.fontSize = Screen.width /15;
		_CoText3.fontSize = Screen.width /15;
		_CoText4.fontSize = Screen.width /15;
		_CoText5.fontSize = Screen.width /15;

		_PauText1.fontSize = Screen.width /15;
		_PauText2.fontSize = Screen.width /15;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
