// Stand-in for the billing SDK. No payment can be made here: every order is answered as unpaid
// (onPurchaseFailed). Only a test's own call to AnswerPaid delivers onPurchaseSuccessed.
using System.Collections.Generic;

public class PurchaseManager
{
    private static PurchaseManager mInstance;
    private readonly List<IPurchase> mListeners = new List<IPurchase>();

    public static PurchaseManager Instance
    {
        get { return mInstance ?? (mInstance = new PurchaseManager()); }
    }

    public void RegisterNotify(IPurchase listener)
    {
        if (!mListeners.Contains(listener)) mListeners.Add(listener);
    }

    public void UnRegisterNotify(IPurchase listener)
    {
        mListeners.Remove(listener);
    }

    public void OrderItem(int id)
    {
        UnityEngine.Debug.Log("Order " + id + ": unpaid");
        foreach (IPurchase listener in mListeners.ToArray()) listener.onPurchaseFailed();
    }

    /// <summary>For tests only: answers an order as paid.</summary>
    public void AnswerPaid(int id)
    {
        foreach (IPurchase listener in mListeners.ToArray()) listener.onPurchaseSuccessed(id);
    }
}
