/*
 * Sizes the title to width/9 and sets its text from MainCode_Difficult._chooseDifficult. A value
 * other than the three cases leaves the scene's text.
 */
using UnityEngine;
using UnityEngine.UI;


public class Text_LevelSelection : MonoBehaviour {
    public Text _title;
	// Use this for initialization
	void Start () {
        _title.fontSize = Screen.width/9;
        switch (MainCode_Difficult._chooseDifficult)
        {
            case "easy":
                _title.text = "EASY";
                break;
            case "nomar":
                _title.text = "NORMAL";
                break;
            case "hard":
                _title.text = "HARD";
                break;
        }

	}
}
