using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A clickable element: the bound handler gets the button's GameObject.
/// </summary>
public class UIButton : UIElement
{
    public void OnBindEventClick(Action<GameObject> handler)
    {
        Button button = GetComponent<Button>();
        if (button == null)
        {
            button = gameObject.AddComponent<Button>();
        }
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(() => handler(gameObject));
    }
}
