/*
 * Plain data classes for a nested record, read from LitJson objects or built with default values.
 * UnitMMManager holds UnitMMData records; each pairs an ID with a UnitMMDes, which holds a list of
 * UnitMMInfoData, each holding a list of UnitMMInfoList. LoadData and CreateInitData ignore the
 * instance they are called on and return a new object, so they are called on a throwaway, as in
 * new UnitMMInfoList().LoadData(j). Loading walks down the nesting, and each level calls the next
 * level's LoadData once per array element.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System.Linq;

public class UnitMMManager
{

    /// <summary>
    /// Created empty in the constructor, so callers can add to it without a null check.
    /// </summary>
    public List<UnitMMData> managerList;

    public UnitMMManager()
    {
        this.managerList = new List<UnitMMData>();

    }
}

public class UnitMMData
{
    public int ID;
    public UnitMMDes Data;

    public UnitMMData()
    {
        this.Data = new UnitMMDes();

    }
}

public class UnitMMDes
{
    public int Width;//宽度
    public int Lenght;//长度
    public bool Lock;
    public string Des;

    public List<UnitMMInfoData> ListData;

    public UnitMMDes()
    {
        this.ListData = new List<UnitMMInfoData>();
    }


    /// <summary>
    /// Copies the four scalar fields from data, not from this. The sort below reorders
    /// data.ListData in place, ascending by CCount, and the copy takes that same list object. After
    /// the call both records share one list, so a change made through either shows in the other.
    /// Example: CCount values 3, 1, 2 end as 1, 2, 3 in both.
    /// </summary>
    public UnitMMDes Clone(UnitMMDes data)
    {

        UnitMMDes pathdata = new UnitMMDes();
        pathdata.Width = data.Width;
        pathdata.Lenght = data.Lenght;
        pathdata.Des = data.Des;
        pathdata.Lock = data.Lock;
        data.ListData.Sort((UnitMMInfoData x, UnitMMInfoData y) =>
        {

            // Equal counts return 0, and List.Sort is not stable, so entries with the same CCount
            // may come out in any order.
            if (x.CCount == y.CCount)
            {
                return 0;
            }
            else if (x.CCount.CompareTo(y.CCount) > 0)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        });
        pathdata.ListData = data.ListData;
        return pathdata;
    }

    /// <summary>
    /// The fresh JsonData jd carries no data; it only serves as the receiver for the ValueInt,
    /// ValueStr and ValueBool helpers applied to values taken from jdata.
    /// </summary>
    public UnitMMDes LoadData(JsonData jdata)
    {
        UnitMMDes pathdata = new UnitMMDes();
        JsonData jd = new JsonData();
        pathdata.Width = jd.ValueInt(jdata["Width"]);
        pathdata.Lenght = jd.ValueInt(jdata["Lenght"]);
        pathdata.Des = jd.ValueStr(jdata["Des"]);
        pathdata.Lock = jd.ValueBool(jdata["Lock"]);

        JsonData ljdata = jdata["ListData"];
        // There are three cases. No ListData value leaves the list empty. An empty array adds one
        // default entry (CCount 0, CID 0, one blank UnitMMInfoList). Otherwise each element is
        // loaded in array order, unsorted.
        if (ljdata != null)
        {
            if (ljdata.Count == 0)
            {
                pathdata.ListData.Add(new UnitMMInfoData().CreateInitData());
            }
            else
            {
                for (int i = 0; i < ljdata.Count; i++)
                    pathdata.ListData.Add(new UnitMMInfoData().LoadData(ljdata[i]));
            }

        }
        return pathdata;
    }


    /// <summary>
    /// ListData stays the empty list from the constructor, unlike LoadData's empty-array case,
    /// which adds one entry.
    /// </summary>
    public UnitMMDes CreateInitData()
    {
        UnitMMDes pathdata = new UnitMMDes();
        pathdata.Width = 10;
        pathdata.Lenght = 10;
        pathdata.Des = string.Empty;
        pathdata.Lock = false;
        return pathdata;
    }
}

public class UnitMMInfoData
{

    public int CCount;
    public int CID;
    public List<UnitMMInfoList> InfoList;

    public UnitMMInfoData()
    {

        this.InfoList = new List<UnitMMInfoList>();

    }

    public UnitMMInfoData CreateInitData()
    {
        UnitMMInfoData pathdata = new UnitMMInfoData();
        pathdata.CCount = 0;
        pathdata.CID = 0;
        pathdata.InfoList.Add(new UnitMMInfoList().CreateInitData());
        return pathdata;
    }

    public UnitMMInfoData LoadData(JsonData jdata)
    {
        UnitMMInfoData pathdata = new UnitMMInfoData();
        JsonData jd = new JsonData();
        pathdata.CCount = jd.ValueInt(jdata["CCount"]);
        pathdata.CID = jd.ValueInt(jdata["CID"]);

        // Same three cases as UnitMMDes.LoadData. An absent value leaves InfoList empty, an empty
        // array adds one blank entry, and otherwise one entry is loaded per element.
        JsonData ljdata = jdata["InfoList"];
        if (ljdata != null)
        {
            if (ljdata.Count == 0)
            {
                pathdata.InfoList.Add(new UnitMMInfoList().CreateInitData());
            }
            else
            {
                for (int i = 0; i < ljdata.Count; i++)
                    pathdata.InfoList.Add(new UnitMMInfoList().LoadData(ljdata[i]));
            }


        }
        return pathdata;
    }
}

public class UnitMMInfoList
{

    public int CCID;
    public int Count;

    public string CCData;
    public string MUnique;

    public bool CCBoundary;
    public int CCWidth;
    public int CCLength;



    public UnitMMInfoList()
    {

    }

    /// <summary>
    /// Strings are set to empty, where a plain new UnitMMInfoList() would leave CCData and MUnique
    /// null.
    /// </summary>
    public UnitMMInfoList CreateInitData()
    {
        UnitMMInfoList pathdata = new UnitMMInfoList();
        pathdata.CCID = 0;
        pathdata.Count = 0;
        pathdata.CCData = string.Empty;
        pathdata.MUnique = string.Empty;
        pathdata.CCBoundary = false;
        pathdata.CCWidth = 0;
        pathdata.CCLength = 0;
        return pathdata;
    }

    #region 数据加
    /// <summary>
    /// Each field is read from a JSON key spelled exactly like the field, so renaming a field means
    /// editing its key string too.
    /// </summary>
    public UnitMMInfoList LoadData(JsonData jdata)
    {
        UnitMMInfoList pathdata = new UnitMMInfoList();
        JsonData jd = new JsonData();
        pathdata.CCID = jd.ValueInt(jdata["CCID"]);
        pathdata.Count = jd.ValueInt(jdata["Count"]);
        pathdata.CCData = jd.ValueStr(jdata["CCData"]);
        pathdata.MUnique = jd.ValueStr(jdata["MUnique"]);
        pathdata.CCBoundary = jd.ValueBool(jdata["CCBoundary"]);
        pathdata.CCWidth = jd.ValueInt(jdata["CCWidth"]);
        pathdata.CCLength = jd.ValueInt(jdata["CCLength"]);
        return pathdata;
    }
    #endregion

    #region 克隆
    /// <summary>
    /// Copies all seven fields of info, not of this; the strings are shared, which is harmless
    /// because they are immutable.
    /// </summary>
    public UnitMMInfoList Clone(UnitMMInfoList info)
    {

        UnitMMInfoList pathdata = new UnitMMInfoList
        {
            CCID = info.CCID,
            Count = info.Count,
            CCData = info.CCData,
            MUnique = info.MUnique,
            CCBoundary = info.CCBoundary,
            CCWidth = info.CCWidth,
            CCLength = info.CCLength

        };
        return pathdata;
    }
    #endregion
}
