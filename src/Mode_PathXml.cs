/*
 * Holds six static XML file paths, one per voice (female, male) and difficulty (Easy, Nomar,
 * Hard). All of them sit under Application.persistentDataPath. They are built in static field
 * initialisers, which run once when the class is first used.
 */
using UnityEngine;

public class Mode_PathXml : MonoBehaviour {

	public static string Xml_Path_Female_DataSongEasy = Application.persistentDataPath+"/Female_Level_Easy.xml";
	public static string Xml_Path_Female_DataSongNomar = Application.persistentDataPath+"/Female_Level_Nomar.xml";
	public static string Xml_Path_Female_DataSongHard = Application.persistentDataPath+"/Female_Level_Hard.xml";

	public static string Xml_Path_Male_DataSongEasy = Application.persistentDataPath+"/Male_Level_Easy.xml";
	public static string Xml_Path_Male_DataSongNomar = Application.persistentDataPath+"/Male_Level_Nomar.xml";
	public static string Xml_Path_Male_DataSongHard = Application.persistentDataPath+"/Male_Level_Hard.xml";
}
