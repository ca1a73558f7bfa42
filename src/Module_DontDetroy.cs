/*
 * Keeps its object across scene loads until the Gameplay scene is active, then destroys it.
 */
using UnityEngine;

public class Module_DontDetroy : MonoBehaviour {
	
	void Start () {
		DontDestroyOnLoad(this.gameObject);
	}
	

	void Update () {
		if(Application.loadedLevelName == "Gameplay"){
			Destroy(this.gameObject);
		}
	}
}
