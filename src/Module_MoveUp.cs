/*
 * Moves the object up at _speed units per second; the Vector2 cast sets z to 0.
 */
using UnityEngine;

public class Module_MoveUp : MonoBehaviour {

	public float _speed = 5f;
	void Start () {
	
	}
	
	void Update () {
	
		transform.position = (Vector2)transform.position + Vector2.up *_speed* Time.deltaTime;
	}
}
