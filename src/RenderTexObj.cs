using UnityEngine;

/// <summary>
/// The camera that renders idle models into a texture; pCameraOrthographicSize is its view size.
/// </summary>
public class RenderTexObj : MonoBehaviour
{
    public float pCameraOrthographicSize { get; set; } = 1f;

    public RenderTexture pRenderTexture { get; private set; }

    void Awake()
    {
        pRenderTexture = new RenderTexture();
    }
}
