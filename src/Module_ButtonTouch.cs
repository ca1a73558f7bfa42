/*
 * Highlights one of four guitar lanes while the pointer is held. On a press, the pointer's world x
 * picks a lane. That lane's string sprite turns red and its button grows, while the other three
 * strings turn blue and their buttons shrink to rest size. On release every string and button goes
 * back to the resting look.
 */
using UnityEngine;

public class Module_ButtonTouch : MonoBehaviour {

	public Sprite _stringBlue;
	public Sprite _stringRed;
	
	void Update () {
		// Down and Up are checked with else-if. If a press and release land in the same frame,
		// only the press branch runs, and the highlight stays until the next release.
		if(Input.GetMouseButtonDown (0)){
			// The lanes are split at world x = -1.43, 0 and 1.43. For example, x = 0.7 falls in
			// lane 3, x exactly 0 in lane 3 and x exactly -1.43 in lane 2.
			if(Camera.main.ScreenToWorldPoint(Input.mousePosition).x<-1.43f){
				GameObject.Find("StringGuitar_1").GetComponent<SpriteRenderer>().sprite = _stringRed;
				GameObject.Find("StringGuitar_2").GetComponent<SpriteRenderer>().sprite = _stringBlue;
				GameObject.Find("StringGuitar_3").GetComponent<SpriteRenderer>().sprite = _stringBlue;
				GameObject.Find("StringGuitar_4").GetComponent<SpriteRenderer>().sprite = _stringBlue;
			
				// The active button is scaled to (0.82, 0.7), while the rest use (0.62, 0.5). The
				// same resting scale is restored on release.
				GameObject.Find("Button_1").transform.localScale = new Vector3(0.82f,0.7f,1);
				GameObject.Find("Button_2").transform.localScale = new Vector3(0.62f,0.5f,1);
				GameObject.Find("Button_3").transform.localScale = new Vector3(0.62f,0.5f,1);
				GameObject.Find("Button_4").transform.localScale = new Vector3(0.62f,0.5f,1);
			}else if ((Camera.main.ScreenToWorldPoint(Input.mousePosition).x>=-1.43f)&&(Camera.main.ScreenToWorldPoint(Input.mousePosition).x<0f)){
				GameObject.Find("StringGuitar_1").GetComponent<SpriteRenderer>().sprite = _stringBlue;
				GameObject.Find("StringGuitar_2").GetComponent<SpriteRenderer>().sprite = _stringRed;
				GameObject.Find("StringGuitar_3").GetComponent<SpriteRenderer>().sprite = _stringBlue;
				GameObject.Find("StringGuitar_4").GetComponent<SpriteRenderer>().sprite = _stringBlue;
				
				GameObject.Find("Button_2").transform.localScale = new Vector3(0.82f,0.7f,1);
				GameObject.Find("Button_1").transform.localScale = new Vector3(0.62f,0.5f,1);
				GameObject.Find("Button_3").transform.localScale = new Vector3(0.62f,0.5f,1);
				GameObject.Find("Button_4").transform.localScale = new Vector3(0.62f,0.5f,1);

			}else if ((Camera.main.ScreenToWorldPoint(Input.mousePosition).x>=0f)&&((Camera.main.ScreenToWorldPoint(Input.mousePosition).x<1.43))){
				GameObject.Find("StringGuitar_1").GetComponent<SpriteRenderer>().sprite = _stringBlue;
				GameObject.Find("StringGuitar_2").GetComponent<SpriteRenderer>().sprite = _stringBlue;
				GameObject.Find("StringGuitar_3").GetComponent<SpriteRenderer>().sprite = _stringRed;
				GameObject.Find("StringGuitar_4").GetComponent<SpriteRenderer>().sprite = _stringBlue;
				
				GameObject.Find("Button_3").transform.localScale = new Vector3(0.82f,0.7f,1);
				GameObject.Find("Button_1").transform.localScale = new Vector3(0.62f,0.5f,1);
				GameObject.Find("Button_2").transform.localScale = new Vector3(0.62f,0.5f,1);
				GameObject.Find("Button_4").transform.localScale = new Vector3(0.62f,0.5f,1);
				
			}else{
				GameObject.Find("StringGuitar_1").GetComponent<SpriteRenderer>().sprite = _stringBlue;
				GameObject.Find("StringGuitar_2").GetComponent<SpriteRenderer>().sprite = _stringBlue;
				GameObject.Find("StringGuitar_3").GetComponent<SpriteRenderer>().sprite = _stringBlue;
				GameObject.Find("StringGuitar_4").GetComponent<SpriteRenderer>().sprite = _stringRed;
				
				GameObject.Find("Button_4").transform.localScale = new Vector3(0.82f,0.7f,1);
				GameObject.Find("Button_1").transform.localScale = new Vector3(0.62f,0.5f,1);
				GameObject.Find("Button_2").transform.localScale = new Vector3(0.62f,0.5f,1);
				GameObject.Find("Button_3").transform.localScale = new Vector3(0.62f,0.5f,1);
			}
			
		}
		else if(Input.GetMouseButtonUp (0)){
			// The release position need not match the press lane; the reset is the same either
			// way.
			if(Camera.main.ScreenToWorldPoint(Input.mousePosition).x<-1.43f){
				GameObject.Find("StringGuitar_1").GetComponent<SpriteRenderer>().sprite = _stringBlue;
				GameObject.Find("StringGuitar_2").GetComponent<SpriteRenderer>().sprite = _stringBlue;
				GameObject.Find("StringGuitar_3").GetComponent<SpriteRenderer>().sprite = _stringBlue;
				GameObject.Find("StringGuitar_4").GetComponent<SpriteRenderer>().sprite = _stringBlue;
			
				GameObject.Find("Button_1").transform.localScale = new Vector3(0.62f,0.5f,1);
				GameObject.Find("Button_2").transform.localScale = new Vector3(0.62f,0.5f,1);
				GameObject.Find("Button_3").transform.localScale = new Vector3(0.62f,0.5f,1);
				GameObject.Find("Button_4").transform.localScale = new Vector3(0.62f,0.5f,1);
			}else if ((Camera.main.ScreenToWorldPoint(Input.mousePosition).x>=-1.43f)&&(Camera.main.ScreenToWorldPoint(Input.mousePosition).x<0f)){
				GameObject.Find("StringGuitar_1").GetComponent<SpriteRenderer>().sprite = _stringBlue;
				GameObject.Find("StringGuitar_2").GetComponent<SpriteRenderer>().sprite = _stringBlue;
				GameObject.Find("StringGuitar_3").GetComponent<SpriteRenderer>().sprite = _stringBlue;
				GameObject.Find("StringGuitar_4").GetComponent<SpriteRenderer>().sprite = _stringBlue;
				
				GameObject.Find("Button_1").transform.localScale = new Vector3(0.62f,0.5f,1);
				GameObject.Find("Button_2").transform.localScale = new Vector3(0.62f,0.5f,1);
				GameObject.Find("Button_3").transform.localScale = new Vector3(0.62f,0.5f,1);
				GameObject.Find("Button_4").transform.localScale = new Vector3(0.62f,0.5f,1);
				
			}else if ((Camera.main.ScreenToWorldPoint(Input.mousePosition).x>=0f)&&((Camera.main.ScreenToWorldPoint(Input.mousePosition).x<1.43))){
				GameObject.Find("StringGuitar_1").GetComponent<SpriteRenderer>().sprite = _stringBlue;
				GameObject.Find("StringGuitar_2").GetComponent<SpriteRenderer>().sprite = _stringBlue;
				GameObject.Find("StringGuitar_3").GetComponent<SpriteRenderer>().sprite = _stringBlue;
				GameObject.Find("StringGuitar_4").GetComponent<SpriteRenderer>().sprite = _stringBlue;
				
				GameObject.Find("Button_1").transform.localScale = new Vector3(0.62f,0.5f,1);
				GameObject.Find("Button_2").transform.localScale = new Vector3(0.62f,0.5f,1);
				GameObject.Find("Button_3").transform.localScale = new Vector3(0.62f,0.5f,1);
				GameObject.Find("Button_4").transform.localScale = new Vector3(0.62f,0.5f,1);
				
			}else{
				GameObject.Find("StringGuitar_1").GetComponent<SpriteRenderer>().sprite = _stringBlue;
				GameObject.Find("StringGuitar_2").GetComponent<SpriteRenderer>().sprite = _stringBlue;
				GameObject.Find("StringGuitar_3").GetComponent<SpriteRenderer>().sprite = _stringBlue;
				GameObject.Find("StringGuitar_4").GetComponent<SpriteRenderer>().sprite = _stringBlue;
				
				GameObject.Find("Button_1").transform.localScale = new Vector3(0.62f,0.5f,1);
				GameObject.Find("Button_2").transform.localScale = new Vector3(0.62f,0.5f,1);
				GameObject.Find("Button_3").transform.localScale = new Vector3(0.62f,0.5f,1);
				GameObject.Find("Button_4").transform.localScale = new Vector3(0.62f,0.5f,1);
			}
		}
	}
}
