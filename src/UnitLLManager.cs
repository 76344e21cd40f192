/*
 * Wrapper whose single managerList becomes the saved JSON root's first member.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UnitLLManager
{
	public List<UnitLLData> managerList;

	public UnitLLManager()
	{
		this.managerList = new List<UnitLLData>();
	}
}
