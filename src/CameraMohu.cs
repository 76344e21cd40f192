using UnityEngine;
using UnityEngine.SocialPlatforms;


/// <summary>
/// Full-screen blur driven by a shader. blurShader must be assigned before Start builds the
/// material.
/// </summary>
public class CameraMohu : MonoBehaviour
{
    public float _fSampleDist = 1.0F;
    float _fSampleStrength = 0.8f;
    public Shader blurShader;
    private Material blurMat;

    void Start()
    {
        blurMat = new Material(blurShader);
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        // A sample distance of exactly 0 skips the effect for the frame: the image is copied
        // unblurred.
        if (_fSampleDist == 0.0f)
        {
            Graphics.Blit(source, destination);
            return;
        }

        // Both values are pushed every frame, so changes to the public distance take effect
        // immediately.
        blurMat.SetFloat("_fSampleDist", _fSampleDist);
        blurMat.SetFloat("_fSampleStrength", _fSampleStrength);

        Graphics.Blit(source, destination, blurMat);
    }
}
