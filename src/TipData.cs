using System;

/// <summary>
/// What a tip page shows: its kind, its text, and what to do when it is confirmed.
/// </summary>
public class TipData
{
    public EnumDataDef.TipType pTipType { get; private set; }
    public string pText { get; private set; }
    public Action pCallback { get; private set; }

    public TipData(EnumDataDef.TipType type, string text, Action callback = null)
    {
        pTipType = type;
        pText = text;
        pCallback = callback;
    }
}
