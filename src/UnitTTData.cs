/*
 * Data for a record with an integer Type, a matrix string, a description and a list of
 * UnitTTInfoData entries, each an ID, a DMatrix string and an int. LoadData fills entries from
 * JSON. Init must then be called on each entry to parse DMatrix into the position, rotation and
 * scale that its getters return.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class UnitTTData
{

    public int ID;
    public UnitTTDes Data;

    public UnitTTData()
    {

        this.Data = new UnitTTDes();

    }

}

public class UnitTTDes
{
    public int Type;//1水平2垂直
    public string Matrix;//基本坐标
    public string Des;//描述
    public List<UnitTTInfoData> ListData;

    public UnitTTDes()
    {
        this.ListData = new List<UnitTTInfoData>();
    }

    /// <summary>
    /// Type 0 is neither of the values named in the field's comment, and ListData is replaced by
    /// another new empty list.
    /// </summary>
    public UnitTTDes CreateInitData()
    {
        UnitTTDes des = new UnitTTDes();
        des.Type = 0;
        des.Matrix = string.Empty;
        des.Des = string.Empty;
        des.ListData = new List<UnitTTInfoData>();
        return des;
    }

    public UnitTTDes LoadData(JsonData jdata)
    {
        UnitTTDes TTDes = new UnitTTDes();
        JsonData jd = new JsonData();
        TTDes.Type = jd.ValueInt(jdata["Type"]);
        TTDes.Matrix = jd.ValueStr(jdata["Matrix"]);
        TTDes.Des = jd.ValueStr(jdata["Des"]);
        TTDes.ListData = new List<UnitTTInfoData>();
        // An absent ListData and an empty array both leave the list empty; unlike the MM loaders,
        // no default entry is added.
        JsonData ljdata = jdata["ListData"];
        if (ljdata != null)
        {
            for (int i = 0; i < ljdata.Count; i++)
                TTDes.ListData.Add(new UnitTTInfoData().LoadData(ljdata[i]));
        }

        return TTDes;
    }

    /// <summary>
    /// Copies from data, not this. ListData is the same list object, so adding or removing entries
    /// through one record changes the other.
    /// </summary>
    public UnitTTDes Clone(UnitTTDes data)
    {


        UnitTTDes TTDes = new UnitTTDes
        {

            Type = data.Type,
            Matrix = data.Matrix,
            Des = data.Des,
            ListData = data.ListData

        };
        return TTDes;
    }
}

public class UnitTTInfoData
{

    public int CID;
    public string DMatrix;
    public int BaseData;

    //处理不变的数据
    private Vector3 pPosition;
    private Vector3 pRotation;
    private Vector3 pScale;

    public UnitTTInfoData()
    {

    }


    /// <summary>
    /// Only the three public fields are read; the vectors stay zero until Init runs.
    /// </summary>
    public UnitTTInfoData LoadData(JsonData jdata)
    {
        UnitTTInfoData TTDes = new UnitTTInfoData();
        JsonData jd = new JsonData();
        TTDes.CID = jd.ValueInt(jdata["CID"]);
        TTDes.DMatrix = jd.ValueStr(jdata["DMatrix"]);
        TTDes.BaseData = jd.ValueInt(jdata["BaseData"]);
        return TTDes;
    }

    /// <summary>
    /// Parses DMatrix laid out as px*py*pz^rx*ry*rz^sx*sy*sz, so "1*2*3^0*90*0^1*1*1" gives
    /// position (1,2,3), rotation (0,90,0) and scale (1,1,1). It throws if either level has fewer
    /// than three parts, and ignores any extra parts. float.Parse uses the current culture, so
    /// under a comma-decimal culture "1.5" does not parse as 1.5.
    /// </summary>
    public void Init()
    {
        List<string> matrix = new List<string>(this.DMatrix.Split('^'));

        List<string> pos = new List<string>(matrix[0].Split('*'));
        List<string> rot = new List<string>(matrix[1].Split('*'));
        List<string> sca = new List<string>(matrix[2].Split('*'));

        this.pPosition = new Vector3(float.Parse(pos[0]), float.Parse(pos[1]), float.Parse(pos[2]));
        // The Vector4 built from three numbers has w of 0 and converts implicitly to Vector3 on
        // assignment, dropping w, so pRotation holds the three parsed values.
        this.pRotation = new Vector4(float.Parse(rot[0]), float.Parse(rot[1]), float.Parse(rot[2]));
        this.pScale = new Vector3(float.Parse(sca[0]), float.Parse(sca[1]), float.Parse(sca[2]));
    }


    /// <summary>
    /// Returns Vector3.zero until Init has been called.
    /// </summary>
    public Vector3 GetPosition()
    {
        return this.pPosition;
    }

    public Vector3 GetRotation()
    {
        return this.pRotation;
    }

    public Vector3 GetScale()
    {
        return this.pScale;
    }

}
