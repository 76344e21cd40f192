/*
 * Builds one chain of ShowEditor grids and appends it as a new row of the MMThird data. Logic2
 * polls every 0.1 s until Draw is true. It then resets state with InitMatrixArea, calls
 * CreateMatrixObj MaxCount times, saves with AddMatrixArea and ends. Each grid's end edge picks
 * the neighbouring area in MatrixAreaDic. A grid is kept and recorded in ManagerData only if
 * CheckMatrixObj can claim that area, and its end then becomes the next StartPos.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class ShowEditorManager : MonoBehaviour
{
	public bool Draw;

	public bool LogicDraw;

	public int EachWidth = 10;

	public int EachLength = 10;

	public int ShortestDistance = 10;

	public float PointRadius = 1f;

	public int EachMinMatrixJunction = 40;

	public int EachMaxMatrixJunction = 50;

	public int MaxCount = 5;

	public CMatrixDiretion StartDirection = CMatrixDiretion.Left;

	public Vector2 StartPos = Vector2.zero;

	private GameObject objp;

	private string ChildName = "HL";

	/// <summary>
	/// Current area coordinate: x steps with Up/Down exits, y steps with Left/Right exits.
	/// </summary>
	private Vector2 CurAreaV2;

	private int CurSerialNum;

	private CMRecognizeArea IntCMR = new CMRecognizeArea(0);

	/// <summary>
	/// Maps a slot index to its occupancy; a serialNum of 0 means the slot is free.
	/// </summary>
	private Dictionary<int, CMRecognizeArea> MatrixAreaDic = new Dictionary<int, CMRecognizeArea>();

	/// <summary>
	/// Holds one 'y*x*unique*serial|' record per kept grid.
	/// </summary>
	private string ManagerData = string.Empty;

	private void Start()
	{
		Debug.LogError("Start");
		StartCoroutine(Logic2(0.1f));
	}

	private IEnumerator Logic2(float time)
	{
		yield return new WaitForSeconds(time);
		// The break below makes the build and save run only once per coroutine.
		while (true)
		{
			yield return new WaitForSeconds(time);
			if (Draw)
			{
				InitMatrixArea();
				for (int i = 0; i < MaxCount; i++)
				{
					CreateMatrixObj();
					yield return new WaitForSeconds(time);
					yield return new WaitForSeconds(time);
					yield return new WaitForSeconds(time);
				}
				AddMatrixArea();
				break;
			}
		}
	}

	public void CreateMatrixObj()
	{
		GameObject areaObj = new GameObject();
		areaObj.name = ChildName;
		areaObj.transform.parent = objp.transform;
		// Areas sit one grid plus one gap apart: with EachLength 10 and ShortestDistance 10, area
		// y = 1 lands at world x = 110.
		areaObj.transform.position = new Vector3((EachLength + 1) * ShortestDistance * CurAreaV2.y, 0f, (EachWidth + 1) * ShortestDistance * CurAreaV2.x);
		ShowEditor showEditor = areaObj.AddComponent<ShowEditor>();
		showEditor.Width = EachWidth;
		showEditor.Length = EachLength;
		showEditor.ShortestDistance = ShortestDistance;
		showEditor.PointRadius = PointRadius;
		showEditor.MinMatrixJunction = EachMinMatrixJunction;
		showEditor.MaxMatrixJunction = EachMaxMatrixJunction;
		showEditor.StartDirection = StartDirection;
		showEditor.StartPos = StartPos;
		showEditor.LogicDraw = true;
		showEditor.Draw = true;
		showEditor.InitAction();
		Vector2 endV = showEditor.GetEndV2();
		if (CheckMatrixObj(endV))
		{
			// CheckMatrixObj has already moved CurAreaV2 and advanced CurSerialNum, so the record
			// holds the claimed neighbour's coordinates and serial.
			ManagerData = ManagerData + CurAreaV2.y.ToString() + "*" + CurAreaV2.x.ToString() + "*" + showEditor.GetUnique() + "*" + (CurSerialNum - 1).ToString() + "|";
			StartPos = ChangeEndToStart(showEditor.GetEndV2());
		}
		else
		{
			Debug.LogError("Destroy Mobj.");
			// CurAreaV2, StartPos and CurSerialNum stay unchanged, so the next iteration retries
			// the same area from the same StartPos, and fewer than MaxCount grids may be kept.
			UnityEngine.Object.Destroy(areaObj);
		}
	}

	public bool CheckMatrixObj(Vector2 endv2)
	{
		Vector2 curAreaV = Vector2.zero;
		CMatrixDiretion cmatrixDiretion = CMatrixDiretion.None;
		// x is tested before y, so a corner end such as (0, 0) counts as Down.
		if (endv2.x == 0f)
		{
			cmatrixDiretion = CMatrixDiretion.Down;
		}
		else if (endv2.x == EachWidth - 1)
		{
			cmatrixDiretion = CMatrixDiretion.Up;
		}
		else if (endv2.y == 0f)
		{
			cmatrixDiretion = CMatrixDiretion.Left;
		}
		else if (endv2.y == EachLength - 1)
		{
			cmatrixDiretion = CMatrixDiretion.Right;
		}
		else
		{
			cmatrixDiretion = CMatrixDiretion.None;
		}
		// With no edge matched, curAreaV stays Vector2.zero.
		switch (cmatrixDiretion)
		{
		case CMatrixDiretion.Up:
			curAreaV = new Vector2(CurAreaV2.x + 1f, CurAreaV2.y);
			break;
		case CMatrixDiretion.Right:
			curAreaV = new Vector2(CurAreaV2.x, CurAreaV2.y + 1f);
			break;
		case CMatrixDiretion.Left:
			curAreaV = new Vector2(CurAreaV2.x, CurAreaV2.y - 1f);
			break;
		case CMatrixDiretion.Down:
			curAreaV = new Vector2(CurAreaV2.x - 1f, CurAreaV2.y);
			break;
		}
		int index = new CMatrixArea(curAreaV).GetIndex();
		// A slot outside the InitMatrixArea range, or one already claimed, rejects the grid.
		if (MatrixAreaDic.ContainsKey(index) && MatrixAreaDic[index].serialNum == 0)
		{
			CurAreaV2 = curAreaV;
			MatrixAreaDic[index] = new CMRecognizeArea(CurSerialNum++);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Mirrors an edge end onto the opposite edge of the next grid, using CheckMatrixObj's edge
	/// order. With EachWidth 10, end (9, 4) exits Up and becomes (0, 4). An end on no edge gives
	/// Vector2.zero.
	/// </summary>
	public Vector2 ChangeEndToStart(Vector2 endv2)
	{
		Vector2 result = Vector2.zero;
		CMatrixDiretion cmatrixDiretion = CMatrixDiretion.None;
		if (endv2.x == 0f)
		{
			cmatrixDiretion = CMatrixDiretion.Down;
		}
		else if (endv2.x == EachWidth - 1)
		{
			cmatrixDiretion = CMatrixDiretion.Up;
		}
		else if (endv2.y == 0f)
		{
			cmatrixDiretion = CMatrixDiretion.Left;
		}
		else if (endv2.y == EachLength - 1)
		{
			cmatrixDiretion = CMatrixDiretion.Right;
		}
		else
		{
			cmatrixDiretion = CMatrixDiretion.None;
		}
		switch (cmatrixDiretion)
		{
		case CMatrixDiretion.Up:
			result = new Vector2(endv2.x - (EachWidth - 1), endv2.y);
			break;
		case CMatrixDiretion.Right:
			result = new Vector2(endv2.x, endv2.y - (EachLength - 1));
			break;
		case CMatrixDiretion.Left:
			result = new Vector2(endv2.x, endv2.y + (EachLength - 1));
			break;
		case CMatrixDiretion.Down:
			result = new Vector2(endv2.x + (EachWidth - 1), endv2.y);
			break;
		}
		return result;
	}

	/// <summary>
	/// Resets all chain state and creates a fresh "HLP" parent each run. The origin slot is claimed
	/// with serial 1, as a slot at serial 0 is free, and CurSerialNum is 1 for the first added area.
	/// </summary>
	public void InitMatrixArea()
	{
		CurSerialNum = 0;
		CurAreaV2 = Vector2.zero;
		objp = new GameObject("HLP");
		ManagerData = string.Empty;
		MatrixAreaDic.Clear();
		// i and j each run from -MaxCount to MaxCount - 1, so MaxCount 5 gives 100 slots.
		for (int i = -MaxCount; i < MaxCount; i++)
		{
			for (int j = -MaxCount; j < MaxCount; j++)
			{
				CreateMatrixArea(ref MatrixAreaDic, new Vector2(i, j));
			}
		}
		MatrixAreaDic[0] = new CMRecognizeArea(++CurSerialNum);
		Debug.LogError("Init");
	}

	public void AddMatrixArea()
	{
		// Drops the trailing "|". A run that kept no area has nothing to save.
		if (ManagerData.Length == 0)
		{
			return;
		}
		ManagerData = ManagerData.Substring(0, ManagerData.Length - 1);
		Dictionary<int, UnitMMThirdDes> dictionary = TCEditorData.LoadJson_MMThirdData();
		UnitMMThirdDes unitMMThirdDes = new UnitMMThirdDes();
		unitMMThirdDes.Width = EachWidth;
		unitMMThirdDes.Length = EachLength;
		unitMMThirdDes.Lock = false;
		unitMMThirdDes.Des = string.Empty;
		unitMMThirdDes.Data = ManagerData;
		unitMMThirdDes.InterDis = ShortestDistance;
		// CurSerialNum is one more than the number of kept grids, so three kept grids give a Count
		// of 4.
		unitMMThirdDes.Count = CurSerialNum;
		dictionary.Add(GameEditorData.GetMaxKey(new List<int>(dictionary.Keys)) + 1, unitMMThirdDes);
		TCEditorData.SaveJson_Data(dictionary);
	}

	public void CreateMatrixArea(ref Dictionary<int, CMRecognizeArea> _Dic, Vector2 v2)
	{
		// An existing slot keeps its serial; a new slot is a free copy of IntCMR.
		int index = new CMatrix(v2).GetIndex();
		if (!_Dic.ContainsKey(index))
		{
			_Dic.Add(index, new CMRecognizeArea().Clone(IntCMR));
		}
	}
}
