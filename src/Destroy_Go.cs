using UnityEngine;

public class Destroy_Go : MonoBehaviour
{

	//destroy go use with animation 
	//[in animation use send message to call func destroy]
	public void Function_Destroy()
	{
		// An animation event calls this by name, so renaming it breaks the event.
		Destroy (this.gameObject);

	}
}
