/// <summary>
/// An element showing a RawImage, e.g. a render texture.
/// </summary>
public class UIRawImage : UIElement
{
}
