/*
 * Table records in which each UnitSSData pairs an ID with a UnitSSDes holding a description and a
 * list of SpawnDataLevel entries. Each entry is a unit name, ID and level, and can be made blank,
 * copied through its copy constructor, or read from JSON.
 */
using System.Collections.Generic;
using LitJson;

public class UnitSSManager
{
    public List<UnitSSData> managerList;

    public UnitSSManager()
    {
        this.managerList = new List<UnitSSData>();
    }

}

/// <summary>
/// 表格数据 
/// </summary>
public class UnitSSData
{
    public int ID;
    public UnitSSDes Data;

    public UnitSSData()
    {
        this.Data = new UnitSSDes();
    }
}

/// <summary>
/// 表格  单元数据
/// </summary>
public class UnitSSDes
{
    public string Des;

    /// <summary>
    /// Initialised at the declaration, so every UnitSSDes starts with an empty, non-null list,
    /// ready for Add.
    /// </summary>
    public List<SpawnDataLevel> Level = new List<SpawnDataLevel>();

    public UnitSSDes()
    {

    }
}


public class SpawnDataLevel
{

    public string UnitName;
    public int UnitID;
    public int UnitLevel;

    public SpawnDataLevel()
    {

    }

    /// <summary>
    /// Copies the three fields of SD and throws NullReferenceException if SD is null.
    /// </summary>
    public SpawnDataLevel(SpawnDataLevel SD)
    {
        UnitName = SD.UnitName;
        UnitID = SD.UnitID;
        UnitLevel = SD.UnitLevel;
    }

    #region 数据加载

    public SpawnDataLevel CreateInitData()
    {
        SpawnDataLevel SD = new SpawnDataLevel();

        SD.UnitName = string.Empty;
        SD.UnitID = 0;
        SD.UnitLevel = 0;
        return SD;
    }

    /// <summary>
    /// Reads UnitName as a string and UnitID and UnitLevel as ints, each from the key of the same
    /// name.
    /// </summary>
    public SpawnDataLevel LoadData(JsonData jdata)
    {
        SpawnDataLevel SD = new SpawnDataLevel();
        JsonData jd = new JsonData();
        SD.UnitName = jd.ValueStr(jdata["UnitName"]);
        SD.UnitID = jd.ValueInt(jdata["UnitID"]);
        SD.UnitLevel = jd.ValueInt(jdata["UnitLevel"]);
        return SD;
    }

    #endregion


}
