using UnityEngine.UI;

/// <summary>
/// An element showing a Text.
/// </summary>
public class UIText : UIElement
{
    private Text pText
    {
        get
        {
            Text text = GetComponent<Text>();
            return text != null ? text : gameObject.AddComponent<Text>();
        }
    }

    public void SetText(string text)
    {
        pText.text = text;
    }

    public string GetText()
    {
        return pText.text;
    }
}
