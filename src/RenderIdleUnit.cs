using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a pet's idle model in a raw image: the model stands before a render-texture camera whose
/// texture the image shows.
/// </summary>
public class RenderIdleUnit
{
    private const string ROLEPATH = "Local/Role/{0}";

    private GameObject mRoot;
    private Transform mIdleRoot;

    public RenderTexObj pRenderTexObj { get; private set; }

    public Transform pIdleTrans { get; private set; }

    public RenderIdleUnit(UIRawImage rawImage)
    {
        mRoot = new GameObject("RenderIdleUnit");
        pRenderTexObj = mRoot.AddComponent<RenderTexObj>();
        mIdleRoot = new GameObject("Idles").transform;
        mIdleRoot.SetParent(mRoot.transform, false);
        RawImage image = rawImage.GetComponent<RawImage>();
        if (image == null)
        {
            image = rawImage.gameObject.AddComponent<RawImage>();
        }
        image.texture = pRenderTexObj.pRenderTexture;
    }

    /// <summary>
    /// Removes the models shown and sets the height they stand at.
    /// </summary>
    public void ClearIdles(float height)
    {
        for (int i = mIdleRoot.childCount - 1; i >= 0; i--)
        {
            Object.Destroy(mIdleRoot.GetChild(i).gameObject);
        }
        mIdleRoot.localPosition = new Vector3(0f, height, 0f);
        pIdleTrans = null;
    }

    /// <summary>
    /// Puts the model at position and gives its Animator.
    /// </summary>
    public Animator AddIdle(string model, Vector3 position)
    {
        GameObject go = Object.Instantiate(Resources.Load(string.Format(ROLEPATH, model)), mIdleRoot) as GameObject;
        go.transform.localPosition = position;
        pIdleTrans = go.transform;
        return go.GetComponent<Animator>();
    }

    public void ReleaseSourse()
    {
        Object.Destroy(mRoot);
    }
}
