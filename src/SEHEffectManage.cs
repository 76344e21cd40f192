/// <summary>
/// The scene's effects, pooled in the scene resource manager.
/// </summary>
public class SEHEffectManage : SingletonNoMono<SEHEffectManage>
{
    /// <summary>
    /// Frees the pooled effects after a run.
    /// </summary>
    public void Release()
    {
        SceneResourceManager.Instance.Release();
    }
}
