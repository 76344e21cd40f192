/*
 * Holds fixed scene layout data for four roles and tracks which role is currently chosen. Each
 * per-role array has four entries, in the same order as the ids in mRoleName, so one role index
 * picks matching camera, model, shadow and prop values. SetRoleIndex seeds the shared
 * mCurRoleIndex from the player's in-game model, MoveLeft and MoveRight step it with wrap-around,
 * and GetRoleName turns it back into an id. The Get*Time methods map a role id to its index and
 * return that role's expression duration.
 */
using UnityEngine;
using CJSDK;  
using CJTOOLS;  
using CJTJ;  
using CJPush;

public class MainSceneDef : SingletonNoMono<MainSceneDef>
{
	public readonly Vector3 pCameraParentPosition = Vector3.zero;

	public readonly Vector3 pCameraParentRotation = new Vector3(0, -90, 0);

	public readonly Vector3 pCameraSelectPosition = new Vector3(-1.28f, 7.16f, 0.48f);

	public const float pBtnLRShowTime = 0.5f;

	/// <summary>
	/// Current position in mRoleName. MoveLeft and MoveRight keep it in the range 0 to
	/// mRoleName.Length - 1 by wrapping at either end.
	/// </summary>
	int mCurRoleIndex = 0;

	//魔王，哈士奇，阿拉斯加，金毛
	int[] mRoleName = new int[] {1101, 2101, 3101, 4101 };

	public readonly float pCameraMainView = 70f;

	public readonly float pCameraSLGView = 27f;

	public readonly float pCameraSelectView = 70f;

	public readonly Vector3 pCamOriginPos = new Vector3(3.221451f, 8.406509f, 0.2616194f);
	public readonly Vector3 pCamOriginRota = new Vector3(-12.97806f, 3.571687f, 0f);

	/// <summary>
	/// Camera positions per role, indexed like mRoleName; pCamRota below holds the matching
	/// rotations at the same index.
	/// </summary>
	public readonly Vector3[] pCamRole = new Vector3[] 
	{
		new Vector3(-5f, 2.056163f, 4.336228f),
		new Vector3(-2.1531f, 4.01237f, 7.316682f),
		new Vector3(-5.39966f, 7.04042f, 9.363752f),
		new Vector3(-4.24812f, 10.5694f, 7.520712f)
	};


	public readonly Vector3[] pCamRota = new Vector3[]
	{
		new Vector3(-2.978821f, 5.093842f, 0),
		new Vector3(-4.439667f, 26.13573f, 0),
		new Vector3(0.372139f, -4.140076f, 0),
		new Vector3(12.1333f, 35.86357f, 0)
	};	

	/// <summary>
	/// Where each role model is placed; pRoleRota at the same index gives its rotation.
	/// </summary>
	public readonly Vector3[] pRolePos = new Vector3[]
	{
		new Vector3(-4.7f, 0.34f, 8.89f),
		new Vector3(-0.094f , 2.733f, 11.092f),
		new Vector3(-5.71f, 5.72f, 13.69f),
		new Vector3(-1.221f, 8.46f, 11.668f)
	};
	public readonly Vector3[] pRoleRota = new Vector3[]
	{
		new Vector3(0, 0, 0),
		new Vector3(0, 24.54f, 0),
		new Vector3(0, 0, 0),
		new Vector3(0, 35.98f, 0)
	};

	/// <summary>
	/// Shadow object transform per role, split across position, rotation and scale arrays that all
	/// share the role index.
	/// </summary>
	public readonly Vector3[] pShadowObjPos = new Vector3[]
	{	
		new Vector3(0.74f, 0.05f, 1.31f),
		new Vector3(0.484f, 0.05f , 0.341f),
		new Vector3(0.042f, -0.073f, -0.063f),
		new Vector3(1.111f, 0.05f, 1.838f)
	};

	public readonly Vector3[] pShadowObjRota = new Vector3[]
	{
		new Vector3(0, -156.9448f, 0),
		new Vector3(0, 20.2f, 0),
		new Vector3(2.347878f, 30f, -12.6798f),
		new Vector3(0, 30f, 0)
	};

	public readonly Vector3[] pShadowObjScale = new Vector3[]
	{
		Vector3.one,
		Vector3.one,
		new Vector3(2.554421f, 0.000638f, 2.55442f),
		new Vector3(4f, 0.001f, 4.691174f)
	};

	/// <summary>
	/// Shadow camera placement per role; the second and third roles share the same position.
	/// </summary>
	public readonly Vector3[] pShadowCamPos = new Vector3[] 
	{
		new Vector3(-1.14f, 1.92f, -2.09f),
		new Vector3(-0.05f, 2.84f, 0.25f),
		new Vector3(-0.05f, 2.84f, 0.25f),
		new Vector3(-0.05f, 3.91f, 0.95f)
	};
	public readonly Vector3[] pShadowCamRota = new Vector3[] 
	{
		new Vector3(0.5340806f, 22.57108f, 4.970932f),
		new Vector3(90f, 0, 0),
		new Vector3(90f, 0, 0),
		new Vector3(34.92686f, 180, 180)
	};

	/// <summary>
	/// Per-role offsets for the feed, play and bath props, again indexed like mRoleName.
	/// </summary>
	public readonly Vector3[] pFeedPropPos = new Vector3[] 
	{
		new Vector3(0f, 0.05f, -0.05f),
		new Vector3(0.04f, 0.05f, -0.07f),
		new Vector3(0f, 0f, 0f),
		new Vector3(0f, 0.055f, -0.817f)
	};

	public readonly Vector3[] pPlayPropPos = new Vector3[] 
	{
		new Vector3(0f, 0f, 0f),
		new Vector3(0f, 0f, 0f),
		new Vector3(0f, 0f, 0f),
		new Vector3(0f, 0f, 0f)
	};

	public readonly Vector3[] pBathPropPos = new Vector3[] 
	{
		new Vector3(0f, 0f, 0f),
		new Vector3(0.09f, 0.12f, -0.65f),
		new Vector3(0f, 0f, 0f),
		new Vector3(0f, -0.13f, -0.44f)
	};

	//心情效果图形的位置偏移
	public Vector2[] pMoodOffsetPos = new Vector2[]{
		new Vector2(179f, 508f),
		new Vector2(161f, 460f),
		new Vector2(136f, 525.875f),
		new Vector2(160f, 446f)};
	//表情持续时间
	readonly float[] mBoredLastTime = new float[] { 4.4f, 3.3f, 4.33f, 2.5f };
	/// <summary>
	/// Hungry, dirty and happy durations follow the same role order as mBoredLastTime.
	/// </summary>
	readonly float[] mHungryLastTime = new float[] { 3.34f, 4.09f, 5.43f, 2.42f };
	readonly float[] mDirtyLastTime = new float[] { 3.38f, 4.13f, 2.48f, 3.39f };
	readonly float[] mHappyLastTime = new float[] { 4.33f, 3.18f, 3.46f, 2.39f };

	/// <summary>
	/// Linear search for roleName in mRoleName. An id not in the table returns 0, so it falls back
	/// to the first role; for example 3101 gives 2 and 9999 gives 0.
	/// </summary>
	public int GetRoleIndex(int roleName)
	{
		int index = 0;
		for (int i = 0, imax = mRoleName.Length; i < imax; i++)
		{
			if (mRoleName[i] == roleName)
			{
				index = i;
				break;
			}
		}
		return index;
	}

	public void SetRoleIndex()
	{
		// Syncs the selection with the model the player is using, so MoveLeft and MoveRight start
		// from that role.
		mCurRoleIndex = GetRoleIndex(RCPlayerData.Instance.pInGameModelName);
	}

	public void MoveLeft()
	{
		// Wraps from the first role to the last: index 0 becomes 3.
		if (mCurRoleIndex <= 0)
		{
			mCurRoleIndex = mRoleName.Length - 1;
		}
		else
		{
			mCurRoleIndex--;
		}
	}

	public void MoveRight()
	{
		// Wraps from the last role to the first: index 3 becomes 0.
		if (mCurRoleIndex < mRoleName.Length - 1)
		{
			mCurRoleIndex++;
		}
		else
		{
			mCurRoleIndex = 0;
		}
	}

	public int GetRoleName()
	{
		return mRoleName[mCurRoleIndex];
	}

	public float GetBoredTime(int roleId)
	{
		// An unknown id falls back to index 0. For example, GetHungryTime(2101) resolves to index
		// 1 and returns 4.09f.
		return mBoredLastTime[GetRoleIndex(roleId)];
	}
	public float GetHungryTime(int roleId)
	{
		return mHungryLastTime[GetRoleIndex(roleId)];
	}
	public float GetDirtyTime(int roleId)
	{
		return mDirtyLastTime[GetRoleIndex(roleId)];
	}
	public float GetHappyTime(int roleId)
	{
		return mHappyLastTime[GetRoleIndex(roleId)];
	}
}
