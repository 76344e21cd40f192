/*
 * Plain data holder for one scene unlock entry: an id, a status flag, and current and target
 * counts, with settable properties and optional constructor defaults.
 */
using UnityEngine;

public class UnLockSceneBase
{
	#region 属性
	public int pId
	{
		get;
		set;
	}

	public bool pStatue
	{
		get;
		set;
	}
	public int pCurCount
	{
		get;
		set;
	}
	public int pTargetCount
	{
		get;
		set;
	}
		
	#endregion

	#region 重载

	public UnLockSceneBase() { }
	public UnLockSceneBase(int id,bool statue = false,int curCount = 0,int targetCount = 0)
	{
		pId = id;
		pStatue = statue;
		pCurCount = curCount;
		pTargetCount = targetCount;
	}

	#endregion
}
