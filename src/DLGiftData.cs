using System.Collections.Generic;

/// <summary>
/// A gift pack row. type 4 is a free pack; pGiftImgType (0 to 3) picks the layout; the ids name
/// sprites under Image/RCat/RCGiftPanel; getItem maps a prop or pet id to its count.
/// </summary>
public class DLGiftData
{
    public int id;
    public int type;
    public string name;
    public int pGiftImgType;
    public string baseMapId;
    public string giftTitleId;
    public string propId;
    public string costHintId;
    public int searchID;
    public Dictionary<int, int> getItem;
}
