/*
 * Applies the name-title texture name saved in PlayerPrefs at start, or "zjm_ch_01" without saving
 * it when none exists; SetTex applies a name and saves it.
 */
using UnityEngine;

public class NameTitleManager : MonoBehaviour
{
    public static NameTitleManager instance;
    // Use this for initialization
    void Start()
    {
        instance = this;
        if (!PlayerPrefs.HasKey("nameTitle"))
        {
            SetQuadTexture.instance.NameTitle("zjm_ch_01");
            
        }
        else
        {
            SetTex(PlayerPrefs.GetString("nameTitle"));
        }
    }

    public void SetTex(string name)
    {
        SetQuadTexture.instance.NameTitle(name);
        PlayerPrefs.SetString("nameTitle", name);
    }
}
