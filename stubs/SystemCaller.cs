// Stand-in for the publisher SDK's bridge (analytics events, ads, remote switches). No SDK runs
// here: events and ads do nothing, and every switch answers 0 unless a test sets it. BTOffice, which
// would unlock the paid pets, always answers 0.
using System.Collections.Generic;

public class SystemCaller : SingletonNoMono<SystemCaller>
{
    private readonly Dictionary<string, int> mSwitches = new Dictionary<string, int>();

    /// <summary>For tests: the value that a remote switch answers.</summary>
    public void SetSwitch(string name, int value) { mSwitches[name] = value; }

    private int Switch(string name)
    {
        int value;
        return mSwitches.TryGetValue(name, out value) ? value : 0;
    }

    public int BTOffice() { return 0; }
    public int Buy_Function() { return Switch("Buy_Function"); }
    public int DropC_Function() { return Switch("DropC_Function"); }
    public int DropD_Function() { return Switch("DropD_Function"); }
    public int DropE_Function() { return Switch("DropE_Function"); }
    public int EAni_Function() { return Switch("EAni_Function"); }
    public int OfficialAccount_Control() { return Switch("OfficialAccount_Control"); }
    public int PackageType() { return Switch("PackageType"); }
    public int PaymentForCancel() { return Switch("PaymentForCancel"); }
    public int PublishMentGame() { return Switch("PublishMentGame"); }
    public int ScreenControl() { return Switch("ScreenControl"); }
    public int ShowTipHD_Function() { return Switch("ShowTipHD_Function"); }
    public int ShowTip_Function() { return Switch("ShowTip_Function"); }
    public float PackageDelayTime() { return Switch("PackageDelayTime"); }

    public void OnEvent(string id, string key, string value) { }
    public void FinishLevel(string level) { }
    public void PackageBuy_Click() { }
    public void ADThirdShow_Function(int place) { }
}
