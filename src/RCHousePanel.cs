/*
 * Runs the house customisation shop for the role the player is using. On show, it builds one
 * HouseItem per config entry for the structure, roof and plant parts; their config row ids are
 * made by appending 11, 12 or 13 to the role id. The tab buttons switch between three scroll
 * lists. Selecting an item marks it, clears the other items in the same row and rebuilds the scene
 * house through CJRoleManage. Buying checks the unlock state and the player's props. On hide, the
 * selected resource names are written back to the role's RoleHouseBase.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using CJTOOLS;  

public class RCHousePanel : UIBoxBase
{
	/// <summary>
	/// One shop entry, identified by its config row mId and its key mType in that row's type
	/// dictionary.
	/// </summary>
	private class HouseItem : UIElement
	{
		private const string PATH = "Image/RCat/RCHousePanel/{0}";

		UIImage mItem;
		UIButton mBtnSelect;
		UIButton mBtnBuy;

		//shop里面的Id
		int mId;
		/// <summary>
		/// Key in the config row's type dictionary; RCPlayerData also uses it as the shop unlock
		/// key together with the role id.
		/// </summary>
		int mType;

		public int pId {
			get { return mId; }
		}
		public int pType {
			get { return mType; }
		}

			
		EHousePart mEHousePart = EHousePart.None;

		public EHousePart pHousePart {
			get { return mEHousePart; }
		}

		bool mIsSelect;

		public bool pIsSelect {
			get { return mIsSelect; }
			set { mIsSelect = value; }
		}

		bool mIsUnlock;

		public bool pIsUnlock {
			get { return mIsUnlock; }
		}

		/// <summary>
		/// Both callbacks pass (mId, mType) up to the panel, which finds the matching item by that
		/// pair.
		/// </summary>
		public delegate void VoidDelegate(int id, int type);

		public VoidDelegate OnItemSelect;
		public VoidDelegate OnItemBuy;

		protected override void OnCreate()
		{
			mBtnSelect = GetElement<UIButton>("BtnSelect");
			mBtnSelect.OnBindEventClick(OnSelect);

			mBtnBuy = GetElement<UIButton>("BtnBuy");
			mBtnBuy.OnBindEventClick(OnBuy);

			mItem = GetElement<UIImage>(string.Empty);
		}

		public void InitItem(int id, int type, EHousePart housePart)
		{
			mId = id;
			mType = type;
			mEHousePart = housePart;
			// InitState runs first so RefreshUI already picks the right selected or unselected
			// sprite.
			InitState();
			RefreshUI();
		}

		/// <summary>
		/// Marks the item selected when its resource name equals the prefab name saved for its
		/// part. It never clears the flag, so a new item starts unselected.
		/// </summary>
		void InitState()
		{
			RCPlayerData pd = RCPlayerData.Instance;
			RoleHouseBase rhBase = pd.GetRoleHouseBase(pd.pInGameModelName);
			switch (mEHousePart)
			{
				case EHousePart.Struct:
					if (rhBase.pStructPrefabName == GetItemResName())
					{
						mIsSelect = true;
					}
					break;
				case EHousePart.Roof:
					if (rhBase.pRoofPrefabName == GetItemResName())
					{
						mIsSelect = true;
					}
					break;
				case EHousePart.Plant:
					if (rhBase.pPlantPrefabName == GetItemResName())
					{
						mIsSelect = true;
					}
					break;
			}
		}

		public void RefreshUI()
		{
			RCPlayerData pd = RCPlayerData.Instance;
			// A locked item shows only the buy button with the purchase sprite; an unlocked one
			// shows only the select button.
			mIsUnlock = pd.GetRoleHouseShopUnLock(pd.pInGameModelName, mType);
			if (!mIsUnlock)
			{
				mBtnBuy.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(PATH, "ljgm")));
				mBtnBuy.Show();
				mBtnSelect.Hide();
			}
			else 
			{
				mBtnBuy.Hide();
				mBtnSelect.Show();
			}

			if (mIsSelect) 
			{
				mBtnSelect.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(PATH, "yxz")));
			}
			else
			{
				mBtnSelect.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(PATH, "xz")));
			}
		}

		public string GetItemResName()
		{
			// Config strings are '*'-separated as resource name, cost type, cost value. For
			// example "a*1*200" gives name "a", cost type 1 and cost value 200. The cost getters
			// below read parts 1 and 2 with int.Parse.
			string path = ConfigDataT<RCHouseData>.dataMap[mId].type[mType];
			string itemIconName = path.Split('*')[0];
			return itemIconName;
		}

		public int GetItemCostType()
		{
			string str = ConfigDataT<RCHouseData>.dataMap[mId].type[mType];
			int itemCostType = int.Parse(str.Split('*')[1]);
			return itemCostType;
		}

		public int GetItemCostValue()
		{
			string str = ConfigDataT<RCHouseData>.dataMap[mId].type[mType];
			int itemCostValue = int.Parse(str.Split('*')[2]);
			return itemCostValue;
		}

		void OnSelect(GameObject go)
		{
			if (OnItemSelect != null)
			{
				OnItemSelect.Invoke(mId, mType);
			}
		}

		void OnBuy(GameObject go)
		{
			if (OnItemBuy != null)
			{
				OnItemBuy.Invoke(mId, mType);
			}
		}
	}

	UIButton mBtnClose;
	UIButton mBtnStruct;
	UIButton mBtnRoof;
	UIButton mBtnPlant;

	GameObject mStructOrigin;
	GameObject mRoofOrigin;
	GameObject mPlantOrigin;

	CJRoleManage mRoleManager;

	/// <summary>
	/// Assigned in InitGoods during OnShow; OnHide reads it, so the panel must have been shown
	/// before it is hidden.
	/// </summary>
	RCPlayerData pd;

	List<HouseItem> mHouseItemList;
	List<UIImage> mBtnImgsList;
	List<GameObject> mScrollList;

	protected override void OnCreate ()
	{
		mBtnClose = GetElement<UIButton>("BtnClose");
		mBtnClose.OnBindEventClick(OnButtonClick);

		mBtnStruct = GetElement<UIButton>("House/BtnStruct");
		mBtnStruct.OnBindEventClick(OnButtonClick);

		mBtnRoof = GetElement<UIButton>("House/BtnRoof");
		mBtnRoof.OnBindEventClick(OnButtonClick);

		mBtnPlant = GetElement<UIButton>("House/BtnPlant");
		mBtnPlant.OnBindEventClick(OnButtonClick);

		mStructOrigin = transform.FindChild("House/ScrollStruct/Content/Item").gameObject;
		mRoofOrigin = transform.FindChild("House/ScrollRoof/Content/Item").gameObject;
		mPlantOrigin = transform.FindChild("House/ScrollPlant/Content/Item").gameObject;

		// Indexes 0, 1 and 2 mean structure, roof and plant in both mBtnImgsList and mScrollList,
		// matching the DisplayContent arguments.
		mBtnImgsList = new List<UIImage>();
		UIImage tempImg = GetElement<UIImage>("House/BtnStruct/Image");
		mBtnImgsList.Add(tempImg);
		tempImg = GetElement<UIImage>("House/BtnRoof/Image");
		mBtnImgsList.Add(tempImg);
		tempImg = GetElement<UIImage>("House/BtnPlant/Image");
		mBtnImgsList.Add(tempImg);

		mScrollList = new List<GameObject>();
		GameObject tempGo = transform.FindChild("House/ScrollStruct").gameObject;
		mScrollList.Add(tempGo);
		tempGo = transform.FindChild("House/ScrollRoof").gameObject;
		mScrollList.Add(tempGo);
		tempGo = transform.FindChild("House/ScrollPlant").gameObject;
		mScrollList.Add(tempGo);

		// Every list starts hidden, so the first DisplayContent(0) is not skipped by its
		// already-active check.
		for (int p = 0, pmax = mScrollList.Count; p < pmax; p++)
		{
			mScrollList[p].SetActive(false);
		}
	}

	protected override void OnShow ()
	{
		base.OnShow ();
		RCMainScene mainScene = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCMainScene>(null, null);
		if (mainScene != null)
		{
			mRoleManager = mainScene.pRoleManager;
		}
		// Opens on the structure tab each time the panel is shown, then fills the lists.
		DisplayContent(0);
		InitGoods();
	}

	protected override void OnHide ()
	{
		RoleHouseBase rhBase = pd.GetRoleHouseBase(pd.pInGameModelName);
		// For each part, the selected item's resource name is copied onto the role's house data
		// before saving it through SetRoleHouseBase.
		for (int i = 0, imax = mHouseItemList.Count; i < imax; i++)
		{
			if (mHouseItemList[i].pIsSelect) {
				switch (mHouseItemList[i].pHousePart)
				{
					case EHousePart.Struct:
					rhBase.pStructPrefabName = mHouseItemList[i].GetItemResName();
						break;
					case EHousePart.Roof:
						rhBase.pRoofPrefabName = mHouseItemList[i].GetItemResName();
						break;
					case EHousePart.Plant:
						rhBase.pPlantPrefabName = mHouseItemList[i].GetItemResName();
						break;
				}
			}
		}
		pd.SetRoleHouseBase(rhBase);

		RemoveDynamicElements(true, 1);

		RCMainPanel mainPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCMainPanel>(null, null);
		if (mainPanel != null)
		{
			mainPanel.Show();
		}
	}

	protected override void OnButtonClick(GameObject go) 
	{
		if (go == mBtnClose.gameObject)
		{
			Hide();
		}
		else if (go == mBtnStruct.gameObject)
		{
			DisplayContent(0);
		}
		else if (go == mBtnRoof.gameObject)
		{
			DisplayContent(1);
		}
		else if (go == mBtnPlant.gameObject)
		{
			DisplayContent(2);
		}
	}

	/// <summary>
	/// Activates only the scroll list and button highlight image at index, and hides the rest.
	/// Clicking the tab that is already open does nothing.
	/// </summary>
	void DisplayContent(int index) {

		//重复点击不处理
		if (mScrollList[index].activeSelf) {
			return;
		}

		for (int p = 0, pmax = mScrollList.Count; p < pmax; p++)
		{
			if (p != index) {
				mScrollList[p].SetActive(false);
			} else {
				mScrollList[p].SetActive(true);
			}
		}

		for (int p = 0, pmax = mBtnImgsList.Count; p < pmax; p++)
		{
			if (p != index) {
				mBtnImgsList[p].Hide();
			} else {
				mBtnImgsList[p].Show();
			}
		}
	}

	void InitGoods()
	{
		pd = RCPlayerData.Instance;
		//1.根据rolename获取该角色的商品
		mHouseItemList = new List<HouseItem>();
		// Appends the digits as text, not by adding: role 1101 becomes "1101" + "11", which gives
		// row 110111.
		int id = int.Parse(pd.pInGameModelName.ToString() + 11);
		Dictionary<int, string> strDic = ConfigDataT<RCHouseData>.dataMap[id].type;
		CommonPart(id, strDic, EHousePart.Struct, mStructOrigin);

		id = int.Parse(pd.pInGameModelName.ToString() + 12);
		strDic = ConfigDataT<RCHouseData>.dataMap[id].type;
		CommonPart(id, strDic, EHousePart.Roof, mRoofOrigin);

		id = int.Parse(pd.pInGameModelName.ToString() + 13);
		strDic = ConfigDataT<RCHouseData>.dataMap[id].type;
		CommonPart(id, strDic, EHousePart.Plant, mPlantOrigin);

		// The template items are hidden after cloning, so only the generated entries stay visible.
		mStructOrigin.SetActive(false);
		mRoofOrigin.SetActive(false);
		mPlantOrigin.SetActive(false);
	}

	/// <summary>
	/// Clones originObj once per dictionary entry, naming each clone "item" plus its key, then
	/// wires both callbacks to the panel and stores the clone in mHouseItemList.
	/// </summary>
	void CommonPart(int id, Dictionary<int, string> tempDic, EHousePart tempHousePart, GameObject originObj) 
	{
		HouseItem item = null;
		foreach (KeyValuePair<int, string> kvp in tempDic)
		{
			item = AddElement<HouseItem>(originObj, "item" + kvp.Key);
			if (item != null)
			{
				item.InitItem(id, kvp.Key, tempHousePart);
				item.OnItemSelect = OnItemSelect;
				item.OnItemBuy = OnItemBuy;
				item.Show();
				mHouseItemList.Add(item);
			}
		}
	}

	/// <summary>
	/// Items sharing the id belong to the same part, so this leaves exactly one selected per part.
	/// The matching item is selected and the scene house updated only if it was not already
	/// selected. Its siblings are deselected, and items of other parts are untouched.
	/// </summary>
	void OnItemSelect(int id, int type)
	{
		Debug.Log(" id=" + id + "   type=" + type);
		for (int i = 0, imax = mHouseItemList.Count; i < imax; i++)
		{
			if (mHouseItemList[i].pId == id && mHouseItemList[i].pType == type)
			{
				if (!mHouseItemList[i].pIsSelect)
				{
					mHouseItemList[i].pIsSelect = true;
					mHouseItemList[i].RefreshUI();

					mRoleManager.RefreshHouse(mHouseItemList[i].pHousePart, mHouseItemList[i].GetItemResName());
				}
			}
			else if (mHouseItemList[i].pId == id)
			{
				mHouseItemList[i].pIsSelect = false;
				mHouseItemList[i].RefreshUI();
			}
		}
	}

	/// <summary>
	/// Acts only on the first item matching (id, type). A locked item is unlocked only if
	/// IsPropEnough passes; otherwise a confirm tip about lacking props is shown. Buying does not
	/// select the item.
	/// </summary>
	void OnItemBuy(int id, int type)
	{
		for (int i = 0, imax = mHouseItemList.Count; i < imax; i++)
		{
			if (mHouseItemList[i].pId == id && mHouseItemList[i].pType == type)
			{
				if(!pd.GetRoleHouseShopUnLock(pd.pInGameModelName, type))
				{
					int propType = mHouseItemList[i].GetItemCostType();
					int propValue = mHouseItemList[i].GetItemCostValue();

					if (pd.IsPropEnough(propType, propValue))
					{
						pd.SetRoleHouseShopUnLock(pd.pInGameModelName, type);
						mHouseItemList[i].RefreshUI();
					} else {
						TipData data = new TipData(EnumDataDef.TipType.Confirm, UILanguage.Proplacking, null);
						RCTipPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCTipPanel>(data, null);
						if (!panel.pIsShow)
						{
							panel.Show();
						}
					}
				}
				break;
			}
		}
	}
}
