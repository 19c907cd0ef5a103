using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public class DataManager : Singleton<DataManager>
{
	const string SAVE_KEY = "GameData";
	const string CLOUD_NAME = "USERDATA_GZS";
	static readonly XmlSerializer serializer = new XmlSerializer(typeof(GameData));

	public GameData gameData = new GameData();
	float lastSaveTime = -10f;
	bool savePending;

	void Awake()
	{
		string saved = PlayerPrefs.GetString(SAVE_KEY);
		gameData = saved == "" ? new GameData() : FromString(saved);
	}

	string ToString_Data()
	{
		StringWriter w = new StringWriter();
		serializer.Serialize(w, gameData);
		return w.ToString();
	}

	GameData FromString(string data)
	{
		return (GameData)serializer.Deserialize(new StringReader(data));
	}

	// At most one write a second; one asked for inside the second is kept and made by Update once it has passed.
	public void SaveData()
	{
		if (Time.time - lastSaveTime < 1f)
		{
			savePending = true;
			return;
		}
		SaveData_Not_Limited();
	}

	void Update()
	{
		if (savePending && Time.time - lastSaveTime >= 1f) SaveData_Not_Limited();
	}

	// The player closes: a save kept for Update is written now.
	void OnApplicationQuit()
	{
		if (savePending) SaveData_Not_Limited();
	}

	public void SaveData_Not_Limited()
	{
		PlayerPrefs.SetString(SAVE_KEY, ToString_Data());
		lastSaveTime = Time.time;
		savePending = false;
	}

	public void SaveData_Cloud()
	{
		if (Prime31.PlayGameServices.isSignedIn())
		{
			Prime31.PlayGameServices.saveSnapshot(CLOUD_NAME, ToString_Data());
		}
	}

	// The kept stream manager read eggs, timers and buffs at its Start: it takes the loaded ones.
	public void LoadData_Cloud(string data)
	{
		gameData = FromString(data);
		SaveData_Not_Limited();
		DataStreamManager.instance.SendMessage("GetFirstData");
		DataStreamManager.instance.GetBuffData();
	}

	public void DeleteAllData_Debug()
	{
		PlayerPrefs.DeleteAll();
		gameData = new GameData();
		savePending = false;
	}
}
