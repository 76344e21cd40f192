/// <summary>
/// A guide step. None is declared last: RCGuidePanel lists a section for every other value in this
/// order and indexes that list by the value.
/// </summary>
public enum EGuideType
{
    Main,
    Right,
    Left,
    TaskTarget,
    TaskProcess,
    TaskAward,
    None
}
