/*
 * Wraps the object's Text component for writing and reading; a Text is added on first use if the
 * object lacks one.
 */
using UnityEngine.UI;

/// <summary>
/// An element showing a Text.
/// </summary>
public class UIText : UIElement
{
    private Text TextComponent()
    {
        Text text = GetComponent<Text>();
        return text != null ? text : gameObject.AddComponent<Text>();
    }

    public void SetText(string text)
    {
        TextComponent().text = text;
    }

    public string GetText()
    {
        return TextComponent().text;
    }
}
