/*
 * Runs a step-by-step guide panel with one child section per EGuideType value. Each step method
 * calls CommonPart, which hides every section, shows the one for its type and records that type on
 * RCGuideManager. Most steps also pause the game. The panel buttons move from TaskTarget to
 * TaskProcess, or close the panel and resume the game; the award button also marks the task guide
 * finished. MainStart also starts a one-time coroutine that may open a first-guide gift.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RCGuidePanel : UIBoxBase
{
	UIButton mBtnTarget;
	UIButton mBtnProcess;
	UIButton mBtnAward;
	List<GameObject> mSectionList;
	/// <summary>
	/// Last step shown, mirrored into RCGuideManager.pCurGuideType by CommonPart.
	/// </summary>
	EGuideType mGuideType = EGuideType.None;

	protected override void OnCreate()
	{
		// Switches on the shared Section container; the per-type sections inside it are hidden
		// again at the end of OnCreate.
		GameObject go = transform.FindChild("Section").gameObject;
		go.SetActive(true);

		mBtnTarget = GetElement<UIButton>("Section/TaskTarget/BtnTarget");
		mBtnTarget.OnBindEventClick(OnButtonClick);

		mBtnProcess = GetElement<UIButton>("Section/TaskProcess/BtnProcess");
		mBtnProcess.OnBindEventClick(OnButtonClick);

		mBtnAward = GetElement<UIButton>("Section/TaskAward/BtnAward");
		mBtnAward.OnBindEventClick(OnButtonClick);


		mSectionList = new List<GameObject>();
		// Builds mSectionList in enum declaration order, skipping None.
		foreach (EGuideType itemType in System.Enum.GetValues(typeof(EGuideType)))
		{
			if (itemType == EGuideType.None) {
				continue;
			}
			// Each child must be named exactly like the enum value, because FindChild uses the
			// value's name.
			GameObject section = this.transform.FindChild("Section/" + itemType.ToString()).gameObject;
			mSectionList.Add(section);
		}

		HideAllSection();
	}

	/// <summary>
	/// 界面关闭时的处理
	/// </summary>
	protected override void OnHide()
	{
		base.OnHide();
		// Clears the sections so the next step starts from a blank panel.
		HideAllSection();
	}

	public void HideAllSection()
	{
		for (int i = 0; i < mSectionList.Count; i++) {
			mSectionList[i].SetActive(false);
		}
	}

	void CommonPart(EGuideType tempType)
	{
		HideAllSection();
		// The cast indexes mSectionList directly, so this only hits the right section because None
		// is declared last and every other value's ordinal is its place in the list.
		mSectionList[(int)tempType].SetActive(true);

		this.mGuideType = tempType;
		SingletonNoMono<RCGuideManager>.Instance.pCurGuideType = mGuideType;
	}

	public void MainStart() {
		CommonPart(EGuideType.Main);
		// Only the main step sets the slide-guide flag on RCGuideManager.
		SingletonNoMono<RCGuideManager>.Instance.pIsInSlideGuide = true;

		//扣费检查
		if (!RCPlayerData.Instance.pIsFirstGuideGift) {
			// The gift check runs only while the player's first-guide-gift flag is still false.
			StartCoroutine(GuideGift());
		}
	}

	public void Right()
	{
		//1.玩法说明安装右滑
		SingletonNoMono<SystemCaller>.Instance.OnEvent("useract", "guide", "1");
		CommonPart(EGuideType.Right);
		TimeManager.Instance.GamePause();
	}

	public void Left()
	{
		CommonPart(EGuideType.Left);
		TimeManager.Instance.GamePause();
	}

	public void TaskTarget()
	{
		CommonPart(EGuideType.TaskTarget);
		TimeManager.Instance.GamePause();
	}

	public void TaskProcess()
	{
		CommonPart(EGuideType.TaskProcess);
		TimeManager.Instance.GamePause();
	}


	public void TaskAward()
	{
		CommonPart(EGuideType.TaskAward);
		TimeManager.Instance.GamePause();
	}

	public void GuideEnd()
	{
		//6."已了解玩法"按钮点击率
		Hide();
		SingletonNoMono<SystemCaller>.Instance.OnEvent("useract", "guide", "2");
	}

	protected override void OnButtonClick(GameObject go)
	{
		// The target button leads to the process step, which pauses the game again. The process
		// and award buttons close the panel and resume with GameResumeSpecial; only the award
		// button also marks the task guide finished.
		if (go == mBtnTarget.gameObject)
		{
			TaskProcess();
		}
		else if (go == mBtnProcess.gameObject)
		{
			Hide();
			TimeManager.Instance.GameResumeSpecial();
		}
		else if (go == mBtnAward.gameObject)
		{
			Hide();
			TimeManager.Instance.GameResumeSpecial();
			SingletonNoMono<RCGuideManager>.Instance.SetFinishTaskGuide();
		}
	}

	IEnumerator GuideGift()
	{
		// Waits 0.4 seconds before checking, so the gift does not open in the same frame as the
		// guide.
		yield return new WaitForSeconds(0.4f);
		int shopCanBuyIndex = SingletonNoMono<SystemCaller>.Instance.DropC_Function();
		// The gift UI opens only when DropC_Function returns 1. After it closes, the callback
		// refreshes the main panel's upgrade icon if that panel is showing, then opens the sign
		// panel.
		if (shopCanBuyIndex == 1) {
			UIManager.Instance.GiftClick(EnumDataDef.ShopItemEvent.FirstGuide, (bool flag) => {
				RCMainPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCMainPanel>(null, null);
				if (panel != null && panel.pIsShow) {
					panel.RefreshUpgradeIcon();
				}

				SingletonNoMono<RCUILogic>.Instance.DisplaySignPanel();
			}, 0);
		}

		// Sets and saves the flag whether or not the gift was offered, so the check runs at most
		// once for the saved player data.
		RCPlayerData.Instance.pIsFirstGuideGift = true;
		RCPlayerData.Instance.Save();
	}
}
