/*
 * Data classes for a record holding size, lock flag, description, a data string, InterDis and a
 * count. UnitMMThirdManager keeps these records in a list, each paired with an ID in
 * UnitMMThirdData. UnitMMThirdDes and UnitMMThirdInfoData offer CreateInitData and LoadData, which
 * ignore the instance and return a new object, and UnitMMThirdDes also has a field-by-field Clone.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class UnitMMThirdManager
{
    public List<UnitMMThirdData> managerList;

    public UnitMMThirdManager()
    {
        this.managerList = new List<UnitMMThirdData>();
    }
}
public class UnitMMThirdData
{
    public int ID;
    public UnitMMThirdDes Data;

    public UnitMMThirdData()
    {
        this.Data = new UnitMMThirdDes();
    }
}

public class UnitMMThirdDes
{
    public int Width;//宽度
    public int Length;//长度
    public bool Lock;
    public string Des;//描述
    public string Data;
    public int InterDis;
    public int Count;
    public UnitMMThirdDes()
    {

    }

    /// <summary>
    /// Strings are set to empty rather than the null a plain constructor leaves; Width, Length and
    /// InterDis all default to 10.
    /// </summary>
    public UnitMMThirdDes CreateInitData()
    {
        var pathdata = new UnitMMThirdDes
        {
            Width = 10,
            Length = 10,
            Des = string.Empty,
            Lock = false,
            Data = string.Empty,
            InterDis = 10,
            Count = 0
        };
        return pathdata;
    }

    /// <summary>
    /// Copies every field from mmdes, not from this; strings are shared by reference, which is
    /// harmless since they are immutable.
    /// </summary>
    public UnitMMThirdDes Clone(UnitMMThirdDes mmdes)
    {

        UnitMMThirdDes pathdata = new UnitMMThirdDes
        {
            Width = mmdes.Width,
            Length = mmdes.Length,
            Lock = mmdes.Lock,
            Des = mmdes.Des,
            Data = mmdes.Data,
            InterDis = mmdes.InterDis,
            Count = mmdes.Count
        };
        return pathdata;
    }

    /// <summary>
    /// Reads each field from the JSON key of the same name, using helpers called on a JsonData that
    /// holds no data; there is no nested list here.
    /// </summary>
    public UnitMMThirdDes LoadData(JsonData jdata)
    {
        UnitMMThirdDes pathdata = new UnitMMThirdDes();
        JsonData jd = new JsonData();
        pathdata.Width = jd.ValueInt(jdata["Width"]);
        pathdata.Length = jd.ValueInt(jdata["Length"]);
        pathdata.Lock = jd.ValueBool(jdata["Lock"]);
        pathdata.Des = jd.ValueStr(jdata["Des"]);
        pathdata.Data = jd.ValueStr(jdata["Data"]);
        pathdata.InterDis = jd.ValueInt(jdata["InterDis"]);
        pathdata.Count = jd.ValueInt(jdata["Count"]);
        return pathdata;
    }
}

public class UnitMMThirdInfoData
{

    public string MUnique;
    public string V3Pos;

    public UnitMMThirdInfoData()
    {

    }

    public UnitMMThirdInfoData CreateInitData()
    {
        UnitMMThirdInfoData pathdata = new UnitMMThirdInfoData();
        pathdata.MUnique = string.Empty;
        pathdata.V3Pos = string.Empty;
        return pathdata;
    }

    /// <summary>
    /// V3Pos is kept as the raw string from the JSON, and nothing here parses it into a vector.
    /// </summary>
    public UnitMMThirdInfoData LoadData(JsonData jdata)
    {
        UnitMMThirdInfoData pathdata = new UnitMMThirdInfoData();
        JsonData jd = new JsonData();
        pathdata.MUnique = jd.ValueStr(jdata["MUnique"]);
        pathdata.V3Pos = jd.ValueStr(jdata["V3Pos"]);
        return pathdata;
    }
}
