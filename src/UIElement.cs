using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A piece of UI on one GameObject. It is created once (OnCreate), binds its children with
/// GetElement, and is shown and hidden through its active state.
/// </summary>
public class UIElement : MonoBehaviour
{
    private bool mIsCreated;

    public bool pIsShow
    {
        get { return gameObject.activeSelf; }
    }

    /// <summary>
    /// Runs OnCreate the first time only.
    /// </summary>
    public void Create()
    {
        if (mIsCreated)
        {
            return;
        }
        mIsCreated = true;
        OnCreate();
    }

    protected virtual void OnCreate()
    {
    }

    /// <summary>
    /// The element on the child at a slash path, "" for this object; made and created on first use.
    /// Null when there is no such child.
    /// </summary>
    public T GetElement<T>(string path) where T : UIElement
    {
        Transform target = string.IsNullOrEmpty(path) ? transform : transform.Find(path);
        if (target == null)
        {
            Debug.LogError("没有这个UI节点 path=" + path);
            return null;
        }
        T element = target.GetComponent<T>();
        if (element == null)
        {
            element = target.gameObject.AddComponent<T>();
        }
        element.Create();
        return element;
    }

    public void Show()
    {
        gameObject.SetActive(true);
        OnShow();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        OnHide();
    }

    protected virtual void OnShow()
    {
    }

    protected virtual void OnHide()
    {
    }

    public void SetSprit(Sprite sprite)
    {
        Image image = GetComponent<Image>();
        if (image == null)
        {
            image = gameObject.AddComponent<Image>();
        }
        image.sprite = sprite;
    }

    public void SetColor(Color color)
    {
        Graphic graphic = GetComponent<Graphic>();
        if (graphic != null)
        {
            graphic.color = color;
        }
    }
}
