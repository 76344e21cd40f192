/*
 * Holds records of five string fields, each paired with an ID in UnitPPData and listed in
 * UnitPPManager. UnitPPDes builds them blank, from JSON, or as a copy of another record.
 */
using System;
using System.Collections.Generic;
using LitJson;

public class UnitPPManager
{

    public List<UnitPPData> managerList;

    public UnitPPManager()
    {
        this.managerList = new List<UnitPPData>();

    }

}

public class UnitPPData
{
    public int ID;
    public UnitPPDes Data;
    public UnitPPData()
    {

        this.Data = new UnitPPDes();

    }
}

public class UnitPPDes
{
    public string Type;//起点

    public string CType;

    public string Path;

    public string Use;//消耗

    public string Amo;//数量

    public UnitPPDes()
    {

    }

    #region 数据加载

    /// <summary>
    /// Sets empty strings for all five fields, where a plain constructor would leave them null.
    /// </summary>
    public UnitPPDes CreateInitData()
    {
        UnitPPDes pathdata = new UnitPPDes();

        pathdata.Type = string.Empty;
        pathdata.CType = string.Empty;
        pathdata.Path = string.Empty;
        pathdata.Use = string.Empty;
        pathdata.Amo = string.Empty;

        return pathdata;
    }

    /// <summary>
    /// Every value goes through ValueStr, so Amo and Use are kept as strings like the rest and are
    /// not parsed as numbers here.
    /// </summary>
    public UnitPPDes LoadData(JsonData jdata)
    {
        UnitPPDes pathdata = new UnitPPDes();
        JsonData jd = new JsonData();
        pathdata.Type = jd.ValueStr(jdata["Type"]);
        pathdata.CType = jd.ValueStr(jdata["CType"]);
        pathdata.Path = jd.ValueStr(jdata["Path"]);
        pathdata.Use = jd.ValueStr(jdata["Use"]);
        pathdata.Amo = jd.ValueStr(jdata["Amo"]);
        return pathdata;
    }

    #endregion
    #region 克隆

    /// <summary>
    /// Copies the five fields of data, not of this, into a new object.
    /// </summary>
    public UnitPPDes Clone(UnitPPDes data)
    {
        UnitPPDes pathdata = new UnitPPDes
        {

            Type = data.Type,
            CType = data.CType,
            Path = data.Path,
            Use = data.Use,
            Amo = data.Amo

        };
        return pathdata;
    }

    #endregion
}
