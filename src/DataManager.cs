/*
 * Keeps the saved game as one GameData, stored as XML under the PlayerPrefs key "USERDATA" and
 * read back in Awake. SaveData writes it locally, SaveData_Cloud sends the same XML as a Play
 * Games snapshot, and LoadData_Cloud replaces gameData from such text and then saves it locally.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Holds the saved game, read from PlayerPrefs when the manager is made.
/// </summary>
public class DataManager : Singleton<DataManager> {

	public GameData gameData;

	static XmlSerializer serializer = new XmlSerializer(typeof(GameData));

	void Awake () {
		string text = PlayerPrefs.GetString("USERDATA");
		// With no saved text a new game starts instead of parsing.
		gameData = text == "" ? new GameData() : FromText(text);
	}

	static GameData FromText(string text)
	{
		return (GameData)serializer.Deserialize(new StringReader(text));
	}

	string ToText()
	{
		StringWriter writer = new StringWriter();
		serializer.Serialize(writer, gameData);
		return writer.ToString();
	}

	public void SaveData()
	{
		PlayerPrefs.SetString("USERDATA", ToText());
	}

	public void DeleteAllData_Debug()
	{
		PlayerPrefs.DeleteAll();
		// DeleteAll clears every PlayerPrefs key, the sound and language settings too.
		gameData = new GameData();
	}

	public void SaveData_Cloud()
	{
		Prime31.PlayGameServices.saveSnapshot("USERDATA_GSUR", ToText());
	}

	public void LoadData_Cloud(string getdata_)
	{
		gameData = FromText(getdata_);
		SaveData();
	}
}
