using UnityEngine;
using System.IO;


/*12/3/2557->copy data xml ไปแตั่ละเครส*/
public class CopyDataXml : MonoBehaviour
{
	public TextAsset[]_dataXml = new TextAsset[6];



	// Use this for initialization
	void Start ()
	{
		Time.timeScale = 1f;


		//copy all data xml to persistentDataPath(if has do nothing)
		Function_CheckAndCopy ();


	}



	/*10/8/2557->started all function*/
	void Function_CheckAndCopy()
	{

		//start loop
		for (int a = 0; a <= _dataXml.Length -1; a++)
		{
			//[check if not have file]
			if (!File.Exists (Application.persistentDataPath + "/" + _dataXml[a].name + ".xml"))
			{
				
				File.WriteAllText (Application.persistentDataPath + "/" + _dataXml[a].name + ".xml", _dataXml[a].text);
			}

		}//end loop

	}
}
