/*
 * Sets the particle system's renderer sorting order to orderLayer once at start.
 */
using UnityEngine;

public class PS_OrderLayer : MonoBehaviour {

	public int orderLayer = 1;
	void Start () {
		GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = orderLayer;
	}
	
	void Update () {
	
	}
}
