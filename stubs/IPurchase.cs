// Stand-in for the billing SDK's listener interface: what a payment answers to a registered page.
public interface IPurchase
{
    void onPurchaseSuccessed(int type);
    void onPurchaseFailed();
}
