using System.Collections.Generic;

/// <summary>
/// A pet's effects: prefab names under Prefabs/Effects.
/// </summary>
public class RCSLGEffectData
{
    public int id;
    public List<string> effect;
}
