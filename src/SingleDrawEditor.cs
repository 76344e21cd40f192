using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Draws one stored path as a grid of cubes. Cells on the path are coloured red-to-blue by serial
/// number, and all other cells are cyan.
/// </summary>
public class SingleDrawEditor : MonoBehaviour
{
	private int count;

	private int width;

	private int length;

	private string Data = string.Empty;

	private int ShortestDistance = 10;

	private string ChildName = "Cube";

	private Dictionary<int, CMRecognize> MatrixDic = new Dictionary<int, CMRecognize>();

	/// <summary>
	/// SetInfo adds keys with Add, so calling it twice on the same component throws on duplicate
	/// keys.
	/// </summary>
	public void SetInfo(UnitMMInfoList info)
	{
		this.width = info.CCWidth;
		this.length = info.CCLength;
		this.Data = info.CCData;
		this.count = info.Count;
		for (int i = 0; i < this.width; i++)
		{
			for (int j = 0; j < this.length; j++)
			{
				this.MatrixDic.Add(new CMatrix(new Vector2((float)i, (float)j)).GetIndex(), new CMRecognize(new Color(0f, 1f, 1f, 1f), 0));
			}
		}
		// Each record is "index*serial" separated by "|". An empty or trailing segment has no [1]
		// element and throws; an index outside the grid adds a new entry instead of recolouring
		// one.
		List<string> list = new List<string>(this.Data.Split(new char[]
		{
			'|'
		}));
		foreach (string text in list)
		{
			List<string> list2 = new List<string>(text.Split(new char[]
			{
				'*'
			}));
			int num = int.Parse(list2[1]);
			// Red falls and blue rises with serial number. With count 4, serial 1 gives red 0.75
			// and blue 0.25. A count of 0 divides by zero.
			this.MatrixDic[int.Parse(list2[0])] = new CMRecognize
			{
				color = new Color(1f / (float)this.count * (float)(this.count - num), 0f, 1f / (float)this.count * (float)num, 1f),
				serialNum = num
			};
		}
		foreach (KeyValuePair<int, CMRecognize> keyValuePair in this.MatrixDic)
		{
			Vector2 v = new CMatrix().GetV2(keyValuePair.Key);
			GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Local/Prefabs/Cube"), Vector3.zero, Quaternion.identity);
			gameObject.name = this.ChildName;
			// The position is computed in world space, adding the parent's position, before the
			// cube is parented. The parenting keeps that world position.
			gameObject.transform.localPosition = new Vector3(v.x * (float)this.ShortestDistance, 0f, v.y * (float)this.ShortestDistance) + base.transform.position;
			gameObject.transform.parent = base.transform;
			gameObject.GetComponent<CubeColor>().Init(keyValuePair.Value.color);
		}
	}
}
