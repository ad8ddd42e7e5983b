// Stand-in for NGUI's UIButton: runs its onClick list when clicked while enabled.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour, IHostDescribed
{
    // The button whose onClick list is running.
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    [HideInInspector][SerializeField] protected bool mIsEnabled = true;

    // A disabled button ignores clicks.
    public bool isEnabled
    {
        get { return enabled && mIsEnabled; }
        set { mIsEnabled = value; }
    }

    // The sprite shown normally: setting it updates the UISprite of the button.
    public string normalSprite
    {
        set
        {
            UISprite sprite = GetComponent<UISprite>();
            if (sprite != null) sprite.spriteName = value;
        }
    }

    protected virtual void OnClick()
    {
        if (current == null && isEnabled)
        {
            current = this;
            EventDelegate.Execute(onClick);
            current = null;
        }
    }

    string IHostDescribed.Describe()
    {
        return mIsEnabled ? "UIButton" : "UIButton isEnabled=false";
    }
}
