/*
 * Counts _timeLife down each frame and destroys the object once it reaches zero or below.
 */
using UnityEngine;

public class TimeLife : MonoBehaviour {

	public float _timeLife;
	void Start () {
	
	}
	
	void Update () {
		_timeLife -= Time.deltaTime;
		if(_timeLife<=0){
			Destroy(this.gameObject);
		}
	}
}
