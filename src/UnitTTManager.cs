/*
 * Same single-list wrapper, holding TT rows for TCEditorData.SaveJson_Data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UnitTTManager
{
	public List<UnitTTData> managerList;

	public UnitTTManager()
	{
		this.managerList = new List<UnitTTData>();
	}
}
