/*
 * Drives one falling note. At start it spawns an effect; each frame it grows from scale 0.3 toward
 * 0.8 and moves toward its destination point, both scaled by Time.timeScale. If the note reaches
 * the destination untapped, it counts a miss in MainCode_Gameplay's static counters and the combo
 * resets. A tap scores by how close the note is to that point. Both outcomes update on-screen UI
 * found by name and then destroy the note.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainCode_Note : MonoBehaviour 
{
	public float 				_speedGrowUp;
	public float 				_speedMove;

	public Transform 			_desPositon;
	public Transform 			_textPoition;

	public GameObject 			_FX;

	public GameObject[] 		_FxTouch 	= new GameObject[7];
	public GameObject[] 		_FxText		= new GameObject[5];

	/// <summary>
	/// Copied from Time.timeScale every frame, so a time scale of 0 stops movement, which advances
	/// a fixed distance per frame rather than per second.
	/// </summary>
	public float				_controlSpeed;

	void Start () 
	{
		transform.localScale = new Vector3 (0.3f, 0.3f, 0.3f);
		Instantiate (_FX, transform.position, Quaternion.identity);
	}
	
	void Update () 
	{
		_controlSpeed = Time.timeScale;
		Function_GrowUp ();
		Function_Move ();
	}

	void Function_GrowUp()  // ham nay co nhiem vu kich thuoc note to dan
	{
		// The check comes before the add, so the final step can carry the scale a little past 0.8.
		if (transform.localScale.x <= 0.8f) 
		{
			transform .localScale += new Vector3 (0.6f,0.6f,0.6f) * _speedGrowUp * Time.deltaTime * _controlSpeed;
		}
	}

	void Function_Move() // ham nay co nhiem vu move note xuong
 	{
		// While MainCode_Gameplay._showScreen is true, every note is removed with an effect
		// instead of moving.
		if (!MainCode_Gameplay._showScreen) 
		{
			// Each frame moves _speedMove times the time scale in world units, with no deltaTime
			// factor; MoveTowards stops exactly on the target, so the equality check below can be
			// met.
			transform.position = Vector2.MoveTowards (transform.position, _desPositon.transform.position, _speedMove * _controlSpeed);
			// Only x and y are compared; arriving here untapped is a miss.
			if ((Vector2)transform.position == (Vector2)_desPositon.transform.position) 
			{
				Instantiate(_FxText[2],_textPoition.transform.position,Quaternion.identity);
				Instantiate (_FxTouch[7], _textPoition.transform.position, Quaternion.identity);
				MainCode_Gameplay._numMissNote++;
				MainCode_Gameplay._numMiss++;
				// The slider shows its maximum minus the misses so far; for example, a maximum of
				// 10 with 3 misses shows 7.
				GameObject.Find ("Slider_Dead").GetComponent<Slider> ().value = GameObject.Find ("Slider_Dead").GetComponent<Slider> ().maxValue - MainCode_Gameplay._numMissNote;
				// Records the longest combo before the current one is reset.
				if (MainCode_Gameplay._numCombo >= MainCode_Gameplay._maxNumCombo)
					MainCode_Gameplay._maxNumCombo = MainCode_Gameplay._numCombo;
				MainCode_Gameplay._numCombo = 0;
				// GameObject.Find returns null when Image_Combo is inactive or absent, and the
				// empty catch swallows the resulting exception.
				try
				{
					GameObject.Find("Image_Combo").SetActive(false);
				}
				catch
				{
				}
				Destroy (gameObject);
			}
		} 
		else 
		{
			Instantiate (_FxTouch[7], transform.position, Quaternion.identity);
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Judges the tap by distance to the destination: up to 0.8 is perfect, up to 1.0 great, up to
	/// 1.2 good, and anything farther bad, which also ends the combo. OnMouseDown fires only if the
	/// note has a collider.
	/// </summary>
	void OnMouseDown() 
	{
		float _distance = Vector2.Distance (transform.position, _desPositon.position);		
		if (_distance <= 0.8f) 
		{
			Instantiate(_FxText[3],_textPoition.transform.position,Quaternion.identity);
			// Each tier adds its own points, from 1000 for perfect down to 100 for bad.
			MainCode_Gameplay._Score += MainCode_Gameplay._ScorePerfect;
			GameObject.Find("CODE").GetComponent<MainCode_Gameplay>().Function_TextScoreEff();
			GameObject.Find("Text_Score").GetComponent<Text>().text = "Score: "+ MainCode_Gameplay._Score;
			MainCode_Gameplay._numPerfect++;
			MainCode_Gameplay._numCombo++;
			GameObject.Find("CODE").GetComponent<MainCode_Gameplay>().Function_ShowCombo();
			// Only a perfect hit calls Function_ColorTailGuitar, and this call finds the component
			// with GetComponentInChildren, unlike the other calls.
			GameObject.Find("CODE").GetComponentInChildren<MainCode_Gameplay>().Function_ColorTailGuitar();
		}
		else if (_distance > 0.8f && _distance <= 1.0f) 
		{
			Instantiate(_FxText[1],_textPoition.transform.position,Quaternion.identity);
			MainCode_Gameplay._Score += MainCode_Gameplay._ScoreGreat;
			GameObject.Find("CODE").GetComponent<MainCode_Gameplay>().Function_TextScoreEff();
			GameObject.Find("Text_Score").GetComponent<Text>().text = "Score: "+ MainCode_Gameplay._Score;
			MainCode_Gameplay._numGreat++;
			MainCode_Gameplay._numCombo++;
			GameObject.Find("CODE").GetComponent<MainCode_Gameplay>().Function_ShowCombo();
		}
		else if (_distance > 1.0f && _distance <= 1.2f) 
		{
			Instantiate(_FxText[0],_textPoition.transform.position,Quaternion.identity);
			MainCode_Gameplay._Score += MainCode_Gameplay._ScoreGood;
			GameObject.Find("CODE").GetComponent<MainCode_Gameplay>().Function_TextScoreEff();
			GameObject.Find("Text_Score").GetComponent<Text>().text = "Score: "+ MainCode_Gameplay._Score;
			MainCode_Gameplay._numGood++;
			MainCode_Gameplay._numCombo++;
			GameObject.Find("CODE").GetComponent<MainCode_Gameplay>().Function_ShowCombo();
		}
		else 
		{
			Instantiate(_FxText[4],_textPoition.transform.position,Quaternion.identity);
			MainCode_Gameplay._Score += MainCode_Gameplay._ScoreBad;
			GameObject.Find("CODE").GetComponent<MainCode_Gameplay>().Function_TextScoreEff();
			GameObject.Find("Text_Score").GetComponent<Text>().text = "Score: "+ MainCode_Gameplay._Score;
			MainCode_Gameplay._numBad++;
			if (MainCode_Gameplay._numCombo >= MainCode_Gameplay._maxNumCombo)
				MainCode_Gameplay._maxNumCombo = MainCode_Gameplay._numCombo;
			MainCode_Gameplay._numCombo = 0;
			try
			{
				GameObject.Find("Image_Combo").SetActive(false);
			}
			catch
			{
			}
		}

		// phat hat theo phan
		if (_desPositon.name == "De_Point_1") 
		{
			GameObject.Find("CODE").GetComponent<MainCode_Gameplay>().Function_AnimationButtonTouch(GameObject.Find("CODE").GetComponent<MainCode_Gameplay>()._buttonTouch1);
			Instantiate(_FxTouch[Random.Range(0, _FxTouch.Length)],GameObject.Find("Button_1").transform.position,Quaternion.identity);
		}
		else if (_desPositon.name == "De_Point_2") 
		{
			GameObject.Find("CODE").GetComponent<MainCode_Gameplay>().Function_AnimationButtonTouch(GameObject.Find("CODE").GetComponent<MainCode_Gameplay>()._buttonTouch2);
			Instantiate(_FxTouch[Random.Range(0, _FxTouch.Length)],GameObject.Find("Button_2").transform.position,Quaternion.identity);
		}
		else if (_desPositon.name == "De_Point_3") 
		{
			GameObject.Find("CODE").GetComponent<MainCode_Gameplay>().Function_AnimationButtonTouch(GameObject.Find("CODE").GetComponent<MainCode_Gameplay>()._buttonTouch3);
			Instantiate(_FxTouch[Random.Range(0, _FxTouch.Length)],GameObject.Find("Button_3").transform.position,Quaternion.identity);
		}
		else if (_desPositon.name == "De_Point_4") 
		{
			GameObject.Find("CODE").GetComponent<MainCode_Gameplay>().Function_AnimationButtonTouch(GameObject.Find("CODE").GetComponent<MainCode_Gameplay>()._buttonTouch4);			
			Instantiate(_FxTouch[Random.Range(0, _FxTouch.Length)],GameObject.Find("Button_4").transform.position,Quaternion.identity);
		}
		Destroy (gameObject);
		// Destroy waits for the end of the frame. Disabling the note keeps its Update in this frame
		// from counting it as a miss as well.
		enabled = false;
	}
}
