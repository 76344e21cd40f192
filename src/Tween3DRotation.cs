namespace UGUI
{
    /// <summary>
    /// Turns a 3D object's local Euler angles from one value to another, as UITweenRotation does
    /// for UI objects.
    /// </summary>
    public class Tween3DRotation : UITweenRotation
    {
    }
}
