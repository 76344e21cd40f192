/// <summary>
/// A pet's care props: every property but id names a prefab under Prefabs/GameScene/Develop.
/// </summary>
public class RCSLGPropData
{
    public int id { get; set; }
    public string feedProp { get; set; }
    public string playProp { get; set; }
    public string bathProp { get; set; }
}
