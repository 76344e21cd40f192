/*
 * Row pairing an integer ID with its UnitLLDes; the constructor makes Data non-null.
 */
using System;
using UnityEngine;

[Serializable]
public class UnitLLData
{
	public int ID;

	public UnitLLDes Data;

	public UnitLLData()
	{
		this.Data = new UnitLLDes();
	}
}
