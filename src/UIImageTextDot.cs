/// <summary>
/// An award entry of the run HUD: an image with a count.
/// </summary>
public class UIImageTextDot : UIElement
{
}
