/*
 * Estimates the combined width of an icon sprite and a label's text, treating each character as
 * one font size wide.
 */
using UnityEngine;
using NorberoEngine;

public class CenterTask : MonoBehaviour
{
    public UISprite icon;

    public UILabel describe;

    public void CenterLabelShow()
    {
        float iconX = icon.localSize.x;
        float textX = describe.text.Length * describe.fontSize;
        float all = (iconX + textX) / 2;
    }
}
