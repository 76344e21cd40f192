/// <summary>
/// Lightmap data of one scene part, keyed by part name in RCLightMap.
/// </summary>
public class SEHLightMapParent
{
}
