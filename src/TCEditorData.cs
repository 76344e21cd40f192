/*
 * Static load, save and add helpers for several ID-keyed JSON tables, read and written with
 * LitJson. Each LoadJson_ method reads its table through GameEditorData.LoadJsonBaseData and
 * returns null when that gives nothing. Each SaveJson_Data overload wraps the rows in ascending
 * key order in a manager object and writes them through GameEditorData.SaveJsonBaseData. AddJson
 * appends a row keyed one above the current maximum and built from that row. SaveJson_Node instead
 * fills a TT row from objects found in the open scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public static class TCEditorData
{
	/// <summary>
	/// Save paths, each with a leading slash and a .txt extension; every SaveJson_Data writes to
	/// one of these.
	/// </summary>
	private const string TCData_Path = "/Resources/Local/Data/TCData.txt";

	private const string LLData_Path = "/Resources/Local/Data/LLData.txt";

	private const string SSData_Path = "/Resources/Local/Data/SSData.txt";

	private const string TTData_Path = "/Resources/Local/Data/TTData.txt";

	private const string PPData_Path = "/Resources/Local/Data/PPData.txt";

	private const string MMData_Path = "/Resources/Local/Data/MMData.txt";

	private const string MMSecondData_Path = "/Resources/Local/Data/MMSecondData.txt";

	private const string MMThirdData_Path = "/Resources/Local/Data/MMThirdData.txt";

	/// <summary>
	/// Load paths, without a leading slash or extension, passed to LoadJsonBaseData by the
	/// LoadJson_ methods.
	/// </summary>
	private const string TCData_MobilePath = "Local/Data/TCData";

	private const string SSData_MobilePath = "Local/Data/SSData";

	private const string LLData_MobilePath = "Local/Data/LLData";

	private const string TTData_MobilePath = "Local/Data/TTData";

	private const string PPData_MobilePath = "Local/Data/PPData";

	private const string MMData_MobilePath = "Local/Data/MMData";

	private const string MMSecondData_MobilePath = "Local/Data/MMSecondData";

	private const string MMThirdData_MobilePath = "Local/Data/MMThirdData";

	public const int TMaxID = 1999;

	public const int CMaxID = 2999;

	public const int PTMaxID = 3999;

	public const int PIMaxID = 4999;

	/// <summary>
	/// SaveJson_Node looks up the scene root UnitRoad and its RoadItem and PropItem children by
	/// these names.
	/// </summary>
	public const string PrefabPropItem = "PropItem";

	public const string PrefabRoadItem = "RoadItem";

	public const string UnitRoad = "UnitRoad";

	public const string UnitTerrain = "UnitTerrain";

	public const string UnitTerrainArea = "UnitTerrainArea";

	public static Dictionary<int, UnitTCDes> LoadJson_TCData()
	{
		JsonData jsonData = GameEditorData.LoadJsonBaseData(TCData_MobilePath);
		if (jsonData == null)
		{
			return null;
		}
		Dictionary<int, UnitTCDes> dictionary = new Dictionary<int, UnitTCDes>();
		// jsonData[0] is the root's first member, which is the managerList written on save. Each
		// row needs ID and Data, and a repeated ID makes Add throw.
		for (int i = 0; i < jsonData[0].Count; i++)
		{
			UnitTCData unitTCData = new UnitTCData();
			unitTCData.ID = jsonData[0][i]["ID"].ToInt();
			JsonData rowData = jsonData[0][i]["Data"];
			unitTCData.Data.Des = rowData["Des"].ToString();
			JsonData levelData = rowData["Level"];
			for (int j = 0; j < levelData.Count; j++)
			{
				unitTCData.Data.Level.Add(new UnitDataLevel().LoadData(levelData[j]));
			}
			dictionary.Add(unitTCData.ID, unitTCData.Data);
		}
		return dictionary;
	}

	public static void SaveJson_Data(Dictionary<int, UnitTCDes> IDM)
	{
		UnitTCManager unitTCManager = new UnitTCManager();
		List<int> list = new List<int>(IDM.Keys);
		// Rows are written in ascending ID order, whatever the dictionary's order.
		list.Sort();
		foreach (int key in list)
		{
			UnitTCData unitTCData = new UnitTCData();
			unitTCData.ID = key;
			unitTCData.Data.Des = IDM[key].Des;
			unitTCData.Data.Level = IDM[key].Level;
			// A row with no levels is saved with one CreateInitData level, so every saved TC row
			// has at least one level.
			if (unitTCData.Data.Level.Count == 0)
			{
				unitTCData.Data.Level = new List<UnitDataLevel>();
				unitTCData.Data.Level.Add(new UnitDataLevel().CreateInitData());
			}
			unitTCManager.managerList.Add(unitTCData);
		}
		// JsonMapper.ToJson writes the manager's public fields, so the file root holds
		// managerList.
		GameEditorData.SaveJsonBaseData(JsonMapper.ToJson(unitTCManager), TCData_Path);
	}

	public static void AddJson(ref Dictionary<int, UnitTCDes> IDM, int Max)
	{
		UnitTCData unitTCData = new UnitTCData();
		// Null and empty dictionaries are handled alike, except that a null one is replaced
		// through ref. The first TC ID is 1001, while the other tables start at 1.
		if (IDM == null || IDM.Count == 0)
		{
			if (IDM == null)
			{
				IDM = new Dictionary<int, UnitTCDes>();
			}
			unitTCData.ID = 1001;
			unitTCData.Data.Des = string.Empty;
		}
		else
		{
			// If GetMaxKey returns 1002, the new row gets ID 1003; Add throws if that ID already
			// exists.
			int maxKey = GameEditorData.GetMaxKey(new List<int>(IDM.Keys), Max);
			unitTCData.ID = maxKey + 1;
			// The new entry starts as a copy of the current maximum, levels included, so edits to
			// one leave the other as it is. The other overloads below copy as well.
			unitTCData.Data.Des = IDM[maxKey].Des;
			foreach (UnitDataLevel level in IDM[maxKey].Level)
			{
				unitTCData.Data.Level.Add(new UnitDataLevel(level));
			}
		}
		IDM.Add(unitTCData.ID, unitTCData.Data);
	}

	public static Dictionary<int, UnitLLDes> LoadJson_LLData()
	{
		JsonData jsonData = GameEditorData.LoadJsonBaseData(LLData_MobilePath);
		if (jsonData == null)
		{
			return null;
		}
		Dictionary<int, UnitLLDes> dictionary = new Dictionary<int, UnitLLDes>();
		for (int i = 0; i < jsonData[0].Count; i++)
		{
			UnitLLData unitLLData = new UnitLLData();
			unitLLData.ID = jsonData[0][i]["ID"].ToInt();
			JsonData rowData = jsonData[0][i]["Data"];
			unitLLData.Data.Des = rowData["Des"].ToString();
			// A missing or null Level loads as an empty string, so loaded LL rows never hold a
			// null Level.
			if (rowData.ContainsKey("Level") && rowData["Level"] != null)
			{
				unitLLData.Data.Level = rowData["Level"].ToString();
			}
			else
			{
				unitLLData.Data.Level = string.Empty;
			}
			dictionary.Add(unitLLData.ID, unitLLData.Data);
		}
		return dictionary;
	}

	public static void SaveJson_Data(Dictionary<int, UnitLLDes> IDM)
	{
		UnitLLManager unitLLManager = new UnitLLManager();
		List<int> list = new List<int>(IDM.Keys);
		list.Sort();
		foreach (int key in list)
		{
			UnitLLData unitLLData = new UnitLLData();
			unitLLData.ID = key;
			unitLLData.Data.Des = IDM[key].Des;
			unitLLData.Data.Level = IDM[key].Level;
			unitLLManager.managerList.Add(unitLLData);
		}
		GameEditorData.SaveJsonBaseData(JsonMapper.ToJson(unitLLManager), LLData_Path);
	}

	public static void AddJson(ref Dictionary<int, UnitLLDes> IDM, int Max = 99999)
	{
		UnitLLData unitLLData = new UnitLLData();
		if (IDM == null || IDM.Count == 0)
		{
			if (IDM == null)
			{
				IDM = new Dictionary<int, UnitLLDes>();
			}
			unitLLData.ID = 1;
			unitLLData.Data.Des = string.Empty;
		}
		else
		{
			int maxKey = GameEditorData.GetMaxKey(new List<int>(IDM.Keys), Max);
			unitLLData.ID = maxKey + 1;
			unitLLData.Data.Des = IDM[maxKey].Des;
			// Des and Level are immutable strings, so sharing them leaves the two rows
			// independent.
			unitLLData.Data.Level = IDM[maxKey].Level;
		}
		IDM.Add(unitLLData.ID, unitLLData.Data);
	}

	public static Dictionary<int, UnitSSDes> LoadJson_SSData()
	{
		JsonData jsonData = GameEditorData.LoadJsonBaseData(SSData_MobilePath);
		if (jsonData == null)
		{
			return null;
		}
		Dictionary<int, UnitSSDes> dictionary = new Dictionary<int, UnitSSDes>();
		for (int i = 0; i < jsonData[0].Count; i++)
		{
			UnitSSData unitSSData = new UnitSSData();
			unitSSData.ID = jsonData[0][i]["ID"].ToInt();
			JsonData rowData = jsonData[0][i]["Data"];
			unitSSData.Data.Des = rowData["Des"].ToString();
			JsonData levelData = rowData["Level"];
			for (int j = 0; j < levelData.Count; j++)
			{
				unitSSData.Data.Level.Add(new SpawnDataLevel().LoadData(levelData[j]));
			}
			dictionary.Add(unitSSData.ID, unitSSData.Data);
		}
		return dictionary;
	}

	public static void SaveJson_Data(Dictionary<int, UnitSSDes> IDM)
	{
		UnitSSManager unitSSManager = new UnitSSManager();
		List<int> list = new List<int>(IDM.Keys);
		list.Sort();
		foreach (int key in list)
		{
			UnitSSData unitSSData = new UnitSSData();
			unitSSData.ID = key;
			unitSSData.Data.Des = IDM[key].Des;
			unitSSData.Data.Level = IDM[key].Level;
			// As for TC, an empty level list is saved as one CreateInitData level.
			if (unitSSData.Data.Level.Count == 0)
			{
				unitSSData.Data.Level = new List<SpawnDataLevel>();
				unitSSData.Data.Level.Add(new SpawnDataLevel().CreateInitData());
			}
			unitSSManager.managerList.Add(unitSSData);
		}
		GameEditorData.SaveJsonBaseData(JsonMapper.ToJson(unitSSManager), SSData_Path);
	}

	public static void AddJson(ref Dictionary<int, UnitSSDes> IDM, int Max = 99999)
	{
		UnitSSData unitSSData = new UnitSSData();
		if (IDM == null || IDM.Count == 0)
		{
			if (IDM == null)
			{
				IDM = new Dictionary<int, UnitSSDes>();
			}
			unitSSData.ID = 1;
			unitSSData.Data.Des = string.Empty;
		}
		else
		{
			int maxKey = GameEditorData.GetMaxKey(new List<int>(IDM.Keys), Max);
			unitSSData.ID = maxKey + 1;
			unitSSData.Data.Des = IDM[maxKey].Des;
			foreach (SpawnDataLevel level in IDM[maxKey].Level)
			{
				unitSSData.Data.Level.Add(new SpawnDataLevel(level));
			}
		}
		IDM.Add(unitSSData.ID, unitSSData.Data);
	}

	public static Dictionary<int, UnitTTDes> LoadJson_TTData()
	{
		JsonData jsonData = GameEditorData.LoadJsonBaseData(TTData_MobilePath);
		if (jsonData == null)
		{
			return null;
		}
		Dictionary<int, UnitTTDes> dictionary = new Dictionary<int, UnitTTDes>();
		for (int i = 0; i < jsonData[0].Count; i++)
		{
			UnitTTData unitTTData = new UnitTTData();
			unitTTData.ID = jsonData[0][i]["ID"].ToInt();
			JsonData rowData = jsonData[0][i]["Data"];
			// TT, PP, MM and MMThird rows are parsed whole by their own LoadData rather than field
			// by field.
			unitTTData.Data = new UnitTTDes().LoadData(rowData);
			dictionary.Add(unitTTData.ID, unitTTData.Data);
		}
		return dictionary;
	}

	public static void SaveJson_Data(Dictionary<int, UnitTTDes> IDM)
	{
		UnitTTManager unitTTManager = new UnitTTManager();
		List<int> list = new List<int>(IDM.Keys);
		list.Sort();
		foreach (int key in list)
		{
			UnitTTData unitTTData = new UnitTTData();
			unitTTData.ID = key;
			// Each saved row is a Clone of the dictionary entry, not the entry itself.
			unitTTData.Data = new UnitTTDes().Clone(IDM[key]);
			unitTTManager.managerList.Add(unitTTData);
		}
		GameEditorData.SaveJsonBaseData(JsonMapper.ToJson(unitTTManager), TTData_Path);
	}

	public static void AddJson(ref Dictionary<int, UnitTTDes> IDM, int Max = 99999)
	{
		UnitTTData unitTTData = new UnitTTData();
		if (IDM == null || IDM.Count == 0)
		{
			// Unlike TC, LL and SS, an empty but non-null dictionary is also replaced here. Other
			// references to the old dictionary never see the added row; only the caller's variable
			// is updated through ref.
			IDM = new Dictionary<int, UnitTTDes>();
			unitTTData.ID = 1;
			unitTTData.Data = new UnitTTDes().CreateInitData();
		}
		else
		{
			int maxKey = GameEditorData.GetMaxKey(new List<int>(IDM.Keys), Max);
			unitTTData.ID = maxKey + 1;
			unitTTData.Data = new UnitTTDes().Clone(IDM[maxKey]);
		}
		IDM.Add(unitTTData.ID, unitTTData.Data);
	}

	public static void SaveJson_Node(int key, ref Dictionary<int, UnitTTDes> IDM)
	{
		// Without a UnitRoad object in the scene, the call changes nothing.
		GameObject unitRoad = GameObject.Find(UnitRoad);
		if (unitRoad == null)
		{
			return;
		}
		UnitTTDes unitTTDes = new UnitTTDes();
		// Only the first RoadItem child is read, then every PropItem child, so a road entry, if
		// any, comes first in ListData.
		Transform roadItem = unitRoad.transform.FindChild(PrefabRoadItem);
		if (roadItem != null)
		{
			GetSingleData(roadItem, ref unitTTDes.ListData);
		}
		Transform propItem = unitRoad.transform.FindChild(PrefabPropItem);
		if (propItem != null)
		{
			GetData(propItem, ref unitTTDes.ListData);
		}
		// If nothing was collected, the stored ListData is left as it was. Otherwise IDM must
		// contain key, or the indexer throws.
		if (unitTTDes.ListData.Count > 0)
		{
			IDM[key].ListData = unitTTDes.ListData;
		}
	}

	public static void GetSingleData(Transform Item, ref List<UnitTTInfoData> list)
	{
		UnitTTInfoData unitTTInfoData = new UnitTTInfoData();
		int childCount = Item.childCount;
		if (childCount > 0)
		{
			int cid;
			Transform child = Item.GetChild(0);
			// The CID is the text before the first '_', or failing that before the first space:
			// '1203_Tree' and '1203 (1)' both give 1203. Children whose names do not parse are
			// skipped.
			if (int.TryParse(child.name.Split('_')[0], out cid) || int.TryParse(child.name.Split(' ')[0], out cid))
			{
				unitTTInfoData.CID = cid;
				// Each parsed child must carry a BaseBase component, because its BaseData is read
				// directly.
				unitTTInfoData.BaseData = child.GetComponent<BaseBase>().BaseData;
				unitTTInfoData.DMatrix = GetCompress(child.position, child.eulerAngles, child.localScale);
				list.Add(unitTTInfoData);
			}
		}
	}

	private static void GetData(Transform Item, ref List<UnitTTInfoData> list)
	{
		// Applies the same name parsing as GetSingleData to every child, in order.
		for (int i = 0; i < Item.childCount; i++)
		{
			UnitTTInfoData unitTTInfoData = new UnitTTInfoData();
			int cid;
			Transform child = Item.GetChild(i);
			if (int.TryParse(child.name.Split('_')[0], out cid) || int.TryParse(child.name.Split(' ')[0], out cid))
			{
				unitTTInfoData.CID = cid;
				unitTTInfoData.BaseData = child.GetComponent<BaseBase>().BaseData;
				unitTTInfoData.DMatrix = GetCompress(child.position, child.eulerAngles, child.localScale);
				list.Add(unitTTInfoData);
			}
		}
	}

	/// <summary>
	/// Packs world position, world Euler angles and local scale as 'x*y*z' groups joined by '^'.
	/// Position (1, 2, 3), rotation (0, 90, 0) and scale (1, 1, 1) give '1*2*3^0*90*0^1*1*1'.
	/// </summary>
	public static string GetCompress(Vector3 pos, Vector3 rot, Vector3 scale)
	{
		return pos.x.ToString() + "*" + pos.y.ToString() + "*" + pos.z.ToString() + "^" + rot.x.ToString() + "*" + rot.y.ToString() + "*" + rot.z.ToString() + "^" + scale.x.ToString() + "*" + scale.y.ToString() + "*" + scale.z.ToString();
	}

	public static Dictionary<int, UnitPPDes> LoadJson_PPData()
	{
		JsonData jsonData = GameEditorData.LoadJsonBaseData(PPData_MobilePath);
		if (jsonData == null)
		{
			return null;
		}
		Dictionary<int, UnitPPDes> dictionary = new Dictionary<int, UnitPPDes>();
		for (int i = 0; i < jsonData[0].Count; i++)
		{
			UnitPPData unitPPData = new UnitPPData();
			unitPPData.ID = jsonData[0][i]["ID"].ToInt();
			JsonData rowData = jsonData[0][i]["Data"];
			unitPPData.Data = new UnitPPDes().LoadData(rowData);
			dictionary.Add(unitPPData.ID, unitPPData.Data);
		}
		return dictionary;
	}

	public static void SaveJson_Data(Dictionary<int, UnitPPDes> IDM)
	{
		UnitPPManager unitPPManager = new UnitPPManager();
		List<int> list = new List<int>(IDM.Keys);
		list.Sort();
		foreach (int key in list)
		{
			UnitPPData unitPPData = new UnitPPData();
			unitPPData.ID = key;
			unitPPData.Data = new UnitPPDes().Clone(IDM[key]);
			unitPPManager.managerList.Add(unitPPData);
		}
		GameEditorData.SaveJsonBaseData(JsonMapper.ToJson(unitPPManager), PPData_Path);
	}

	public static void AddJson(ref Dictionary<int, UnitPPDes> IDM, int Max = 99999)
	{
		UnitPPData unitPPData = new UnitPPData();
		if (IDM == null || IDM.Count == 0)
		{
			// As in the TT overload, an empty dictionary is replaced and the first row takes
			// CreateInitData.
			IDM = new Dictionary<int, UnitPPDes>();
			unitPPData.ID = 1;
			unitPPData.Data = new UnitPPDes().CreateInitData();
		}
		else
		{
			int maxKey = GameEditorData.GetMaxKey(new List<int>(IDM.Keys), Max);
			unitPPData.ID = maxKey + 1;
			unitPPData.Data = new UnitPPDes().Clone(IDM[maxKey]);
		}
		IDM.Add(unitPPData.ID, unitPPData.Data);
	}

	public static Dictionary<int, UnitMMDes> LoadJson_MMData()
	{
		JsonData jsonData = GameEditorData.LoadJsonBaseData(MMData_MobilePath);
		if (jsonData == null)
		{
			return null;
		}
		Dictionary<int, UnitMMDes> dictionary = new Dictionary<int, UnitMMDes>();
		for (int i = 0; i < jsonData[0].Count; i++)
		{
			UnitMMData unitMMData = new UnitMMData();
			unitMMData.ID = jsonData[0][i]["ID"].ToInt();
			JsonData rowData = jsonData[0][i]["Data"];
			unitMMData.Data = new UnitMMDes().LoadData(rowData);
			dictionary.Add(unitMMData.ID, unitMMData.Data);
		}
		return dictionary;
	}

	public static void SaveJson_Data(Dictionary<int, UnitMMDes> IDM)
	{
		UnitMMManager unitMMManager = new UnitMMManager();
		List<int> list = new List<int>(IDM.Keys);
		list.Sort();
		foreach (int key in list)
		{
			UnitMMData unitMMData = new UnitMMData();
			unitMMData.ID = key;
			unitMMData.Data = new UnitMMDes().Clone(IDM[key]);
			unitMMManager.managerList.Add(unitMMData);
		}
		GameEditorData.SaveJsonBaseData(JsonMapper.ToJson(unitMMManager), MMData_Path);
	}

	public static void AddJson(ref Dictionary<int, UnitMMDes> IDM, int Max = 99999)
	{
		UnitMMData unitMMData = new UnitMMData();
		if (IDM == null || IDM.Count == 0)
		{
			IDM = new Dictionary<int, UnitMMDes>();
			unitMMData.ID = 1;
			// Same empty handling as TT and PP: a fresh dictionary and a CreateInitData row with
			// ID 1.
			unitMMData.Data = new UnitMMDes().CreateInitData();
		}
		else
		{
			int maxKey = GameEditorData.GetMaxKey(new List<int>(IDM.Keys), Max);
			unitMMData.ID = maxKey + 1;
			unitMMData.Data = new UnitMMDes().Clone(IDM[maxKey]);
		}
		IDM.Add(unitMMData.ID, unitMMData.Data);
	}

	public static Dictionary<string, UnitMMInfoList> LoadJson_MMSecondData()
	{
		JsonData jsonData = GameEditorData.LoadJsonBaseData(MMSecondData_MobilePath);
		if (jsonData == null)
		{
			return null;
		}
		Dictionary<string, UnitMMInfoList> dictionary = new Dictionary<string, UnitMMInfoList>();
		// Rows are keyed by their MUnique string rather than an ID; a repeated MUnique makes Add
		// throw.
		for (int i = 0; i < jsonData[0].Count; i++)
		{
			UnitMMInfoList unitMMInfoList = new UnitMMInfoList().LoadData(jsonData[0][i]);
			dictionary.Add(unitMMInfoList.MUnique, unitMMInfoList);
		}
		return dictionary;
	}

	public static void SaveJson_Data(Dictionary<string, UnitMMInfoList> IDM)
	{
		UnitMMSecondPathManager unitMMSecondPathManager = new UnitMMSecondPathManager();
		List<string> value = new List<string>(IDM.Keys);
		// Keys are sorted as numbers, so '10' and '9' save as 9 then 10. Each key must be
		// canonical integer text, because IDM[num.ToString()] looks it up again: '07' parses to 7,
		// and then '7' is not found.
		List<int> intList = GetIntList(value);
		intList.Sort();
		foreach (int num in intList)
		{
			unitMMSecondPathManager.managerList.Add(IDM[num.ToString()]);
		}
		GameEditorData.SaveJsonBaseData(JsonMapper.ToJson(unitMMSecondPathManager), MMSecondData_Path);
	}

	private static List<int> GetIntList(List<string> str)
	{
		List<int> list = new List<int>();
		foreach (string value in str)
		{
			// int.Parse throws on any non-numeric key, which stops the save before anything is
			// written.
			list.Add(int.Parse(value));
		}
		return list;
	}

	public static Dictionary<int, UnitMMThirdDes> LoadJson_MMThirdData()
	{
		// ShowEditorManager.AddMatrixArea reads this table and adds one row per run.
		JsonData jsonData = GameEditorData.LoadJsonBaseData(MMThirdData_MobilePath);
		if (jsonData == null)
		{
			return null;
		}
		Dictionary<int, UnitMMThirdDes> dictionary = new Dictionary<int, UnitMMThirdDes>();
		for (int i = 0; i < jsonData[0].Count; i++)
		{
			UnitMMThirdData unitMMThirdData = new UnitMMThirdData();
			unitMMThirdData.ID = jsonData[0][i]["ID"].ToInt();
			JsonData rowData = jsonData[0][i]["Data"];
			unitMMThirdData.Data = new UnitMMThirdDes().LoadData(rowData);
			dictionary.Add(unitMMThirdData.ID, unitMMThirdData.Data);
		}
		return dictionary;
	}

	public static void SaveJson_Data(Dictionary<int, UnitMMThirdDes> IDM)
	{
		UnitMMThirdManager unitMMThirdManager = new UnitMMThirdManager();
		List<int> list = new List<int>(IDM.Keys);
		list.Sort();
		foreach (int key in list)
		{
			UnitMMThirdData unitMMThirdData = new UnitMMThirdData();
			unitMMThirdData.ID = key;
			unitMMThirdData.Data = new UnitMMThirdDes().Clone(IDM[key]);
			unitMMThirdManager.managerList.Add(unitMMThirdData);
		}
		GameEditorData.SaveJsonBaseData(JsonMapper.ToJson(unitMMThirdManager), MMThirdData_Path);
	}

	public static void AddJson(ref Dictionary<int, UnitMMThirdDes> IDM, int Max = 99999)
	{
		UnitMMThirdData unitMMThirdData = new UnitMMThirdData();
		if (IDM == null || IDM.Count == 0)
		{
			IDM = new Dictionary<int, UnitMMThirdDes>();
			unitMMThirdData.ID = 1;
			// Same empty handling as TT; ShowEditorManager.AddMatrixArea adds its rows directly
			// rather than through this method.
			unitMMThirdData.Data = new UnitMMThirdDes().CreateInitData();
		}
		else
		{
			int maxKey = GameEditorData.GetMaxKey(new List<int>(IDM.Keys), Max);
			unitMMThirdData.ID = maxKey + 1;
			unitMMThirdData.Data = new UnitMMThirdDes().Clone(IDM[maxKey]);
		}
		IDM.Add(unitMMThirdData.ID, unitMMThirdData.Data);
	}
}
