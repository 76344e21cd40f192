/*
 * Spawns one cube prefab per cell of a width by length grid under this object. Cells are cyan by
 * default, and cells listed in CCData run red to blue by serial.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SingleDrawEditor : MonoBehaviour
{
	private int count;

	private int width;

	private int length;

	private string Data = string.Empty;

	private int ShortestDistance = 10;

	private string ChildName = "Cube";

	private Dictionary<int, CMRecognize> MatrixDic = new Dictionary<int, CMRecognize>();

	public void SetInfo(UnitMMInfoList info)
	{
		width = info.CCWidth;
		length = info.CCLength;
		Data = info.CCData;
		count = info.Count;
		for (int i = 0; i < width; i++)
		{
			for (int j = 0; j < length; j++)
			{
				MatrixDic.Add(new CMatrix(new Vector2(i, j)).GetIndex(), new CMRecognize(new Color(0f, 1f, 1f, 1f), 0));
			}
		}
		// Rows are 'key*serial' strings split on '|'; with count 4, serial 1 gives colour (0.75,
		// 0, 0.25). Empty Data, or a row without '*', makes the parse throw.
		List<string> rowList = new List<string>(Data.Split('|'));
		foreach (string rowString in rowList)
		{
			List<string> singleRowList = new List<string>(rowString.Split('*'));
			int _serialNum = int.Parse(singleRowList[1]);
			MatrixDic[int.Parse(singleRowList[0])] = new CMRecognize
			{
				color = new Color(1f / count * (count - _serialNum), 0f, 1f / count * _serialNum, 1f),
				serialNum = _serialNum
			};
		}
		foreach (KeyValuePair<int, CMRecognize> row in MatrixDic)
		{
			Vector2 v = new CMatrix().GetV2(row.Key);
			GameObject cube = (GameObject)UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Local/Prefabs/Cube"), Vector3.zero, Quaternion.identity);
			cube.name = ChildName;
			// The parent setter keeps world position, so each cube ends at its cell offset from
			// this object.
			cube.transform.localPosition = new Vector3(v.x * ShortestDistance, 0f, v.y * ShortestDistance) + transform.position;
			cube.transform.parent = transform;
			cube.GetComponent<CubeColor>().Init(row.Value.color);
		}
	}
}
