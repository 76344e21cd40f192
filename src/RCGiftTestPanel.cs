/*
 * Debug panel that clones a hidden template button once per configured gift index, plus one extra
 * "215" button. A click parses the button's label back into a gift index and opens that gift
 * through UIManager.GiftClick. Labels above 214 run a two-gift chain through GiftClickList
 * instead. The label text is the only record of which gift a button stands for.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class RCGiftTestPanel : UIBoxBase {

    private Transform mBtnsParent;
    private UIButton mOriginBtn;
    private List<UIButton> mBtnList = new List<UIButton>();
    private UIButton mBtnClose;

    protected override void OnCreate()
    {
        mBtnClose = GetElement<UIButton>("BtnClose");
        mBtnClose.OnBindEventClick(OnButtonClick);
        mBtnsParent = transform.FindChild("Btns");
        mOriginBtn = GetElement<UIButton>("Btns/Btn");
        mOriginBtn.Hide();

        foreach (var go in ConfigDataT<DLGiftData>.dataMap.Keys)
        {
            // Clones sit under the template's parent and are named "Btn" plus the key, so
            // GetElement can find them by the "Btns/" path.
            GameObject btnObj = Instantiate(mOriginBtn.gameObject,mOriginBtn.transform.parent) as GameObject;
            btnObj.name = "Btn" + go;
            UIButton btn = GetElement<UIButton>("Btns/" + btnObj.name);
            btn.Show();
            Text text = btn.transform.GetChild(0).GetComponent<Text>();
            text.text = go.ToString();
            btn.OnBindEventClick(OnButtonClick);
            mBtnList.Add(btn);
        }

        ExtraBtn();
    }

    private void ExtraBtn()
    {
        GameObject btnObj = Instantiate(mOriginBtn.gameObject, mOriginBtn.transform.parent) as GameObject;
        btnObj.name = "Btn215" ;
        UIButton btn = GetElement<UIButton>("Btns/" + btnObj.name);
        btn.Show();
        Text text = btn.transform.GetChild(0).GetComponent<Text>();
        text.text = "215";
        btn.OnBindEventClick(OnButtonClick);
        mBtnList.Add(btn);

    }

    protected override void OnButtonClick(GameObject go)
    {
        for (int i = 0; i < mBtnList.Count; i++)
        {
            if (go == mBtnList[i].gameObject)
            {
                // Button labels only ever hold integer text from config keys or "215", so the
                // parse succeeds.
                int index = int.Parse(mBtnList[i].transform.GetChild(0).GetComponent<Text>().text);
                // The "215" button from ExtraBtn goes to Free_A, and so would any config key above
                // 214.
                if (index <= 214)
                {

                    UIManager.Instance.GiftClick(index, null, 0);
                }
                else
                {
                    Free_A();
                }
                break;
            }
        }

        if (go == mBtnClose.gameObject)
            Hide();
    }


    void Free_A()
    {
        // Queues gift 213, then gift 201. The chain's callback only logs.
        List<int> x = new List<int>();
        x.Add(213);
        x.Add(201);
        UIManager.Instance.GiftClickList(x, delegate(bool flag)

        {

            Debug.Log("Hi"); 

            return; 
        }, 0);
    }

    /// <summary>
    /// Opens gift 201 when DropC_Function is 1. Its callback opens gift 202 when DropD_Function is
    /// 1. The flags passed to the callbacks are ignored.
    /// </summary>
    void C_D()
    {
        if (SingletonNoMono<SystemCaller>.Instance.DropC_Function() == 1)
        {

            UIManager.Instance.GiftClick(201, (flag) =>
            {
                if (SingletonNoMono<SystemCaller>.Instance.DropD_Function() == 1)
                {
                    UIManager.Instance.GiftClick(202, (flag2) =>
                    {
                        Debug.Log("Hi");
                        return;
                    }, 0);
                }
            }, 0);

        }
    }
}
