using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A page or panel: handles its buttons' clicks, holds the params it was opened with, and can add
/// copies of a template child (dynamic elements) and remove them again.
/// </summary>
public class UIBoxBase : UIElement
{
    /// <summary>
    /// The group that AddElement puts its copies in.
    /// </summary>
    public const int DYNAMIC_GROUP = 1;

    protected object mParam;
    protected object mParam2;

    private List<KeyValuePair<int, UIElement>> mDynamicElements = new List<KeyValuePair<int, UIElement>>();

    public void SetParam(object param, object param2)
    {
        mParam = param;
        mParam2 = param2;
    }

    protected virtual void OnButtonClick(GameObject go)
    {
    }

    /// <summary>
    /// A copy of origin named name, beside it under the same parent, with T made and created on it.
    /// </summary>
    protected T AddElement<T>(GameObject origin, string name) where T : UIElement
    {
        GameObject copy = Instantiate(origin, origin.transform.parent) as GameObject;
        copy.name = name;
        T element = copy.GetComponent<T>();
        if (element == null)
        {
            element = copy.AddComponent<T>();
        }
        element.Create();
        mDynamicElements.Add(new KeyValuePair<int, UIElement>(DYNAMIC_GROUP, element));
        return element;
    }

    /// <summary>
    /// Removes the copies of the given group: destroyed, or only hidden when destroyObjects is false.
    /// </summary>
    protected void RemoveDynamicElements(bool destroyObjects, int group)
    {
        for (int i = mDynamicElements.Count - 1; i >= 0; i--)
        {
            if (mDynamicElements[i].Key != group)
            {
                continue;
            }
            GameObject go = mDynamicElements[i].Value.gameObject;
            if (destroyObjects)
            {
                Destroy(go);
            }
            else
            {
                go.SetActive(false);
            }
            mDynamicElements.RemoveAt(i);
        }
    }
}
