/// <summary>
/// A sound's channel: background music or a sound effect.
/// </summary>
public enum AudioType
{
    BgMusic,
    Sound
}
