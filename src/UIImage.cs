using UnityEngine.UI;

/// <summary>
/// An element showing an Image.
/// </summary>
public class UIImage : UIElement
{
    public Image image
    {
        get
        {
            Image img = GetComponent<Image>();
            return img != null ? img : gameObject.AddComponent<Image>();
        }
    }
}
