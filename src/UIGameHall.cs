/*
 * A second after each activation, reopens the level whose failure set Fail.IsDownAgain by clicking
 * its level point under objsRoot. Fail's static flags carry the request in, and they are cleared
 * once it is handled.
 */
using UnityEngine;
using System.Collections;


/// <summary>
/// 游戏大厅场景的脚本
/// </summary>
public class UIGameHall : MonoBehaviour {


    //单例
    private static UIGameHall Instance;

    public Transform objsRoot;

    public MainPaperController MainPaper;

    /// <summary>
    /// 返回脚本实例
    /// </summary>
    /// <returns></returns>
    public static UIGameHall GetInstance()
    {
        if (Instance == null)
        {
            return null;
        }

        return Instance;

    }


    void Awake()
    {
        Instance = this;

    }

    public void ReciveFriendID(string _id)
    
    {
        Debug.Log("FriendId:" + _id);
    }


    /// <summary>
    /// 当场景激活的时候
    /// </summary>
    void OnEnable()
    {
        // Runs on every activation, so each return to the hall retries a pending reopen.
        StartCoroutine(AgainlevelActive());
    }

    IEnumerator AgainlevelActive()
    {
        yield return new WaitForSeconds(1f);
        if(Fail.IsDownAgain)
        {
            
            if(objsRoot)
            {

                // A LevelLag past the last level point takes the last one, whose label differs, so
                // the scan below looks for the level; with no points there is nothing to reopen.
                Transform LevelPoint = objsRoot.childCount > 0 ? objsRoot.GetChild(Mathf.Min(Fail.LevelLag, objsRoot.childCount - 1)) : null;
                if (LevelPoint!=null)
                {
                    string str = LevelPoint.GetComponent<LevelPointController>().lblLevel.text;
                    // Labels are one-based, so LevelLag 4 matches the point labelled "5".
                    if (str == (Fail.LevelLag + 1).ToString())
                    {
                        LevelPoint.GetComponent<LevelPointController>().ClickBtn();

                    }

                    else
                    {
                // Clicks every child with a matching label; each child must carry a
                // LevelPointController.
                foreach(Transform point in objsRoot)
                {
                    string Childstr = point.GetComponent<LevelPointController>().lblLevel.text;
                    if (Childstr == (Fail.LevelLag + 1).ToString())
                    {
                        point.GetComponent<LevelPointController>().ClickBtn();


                    }
                    }
                    
                    
                    }
                    // Flags are cleared only when a level point existed, so with an empty objsRoot
                    // the request stays pending.
                    Fail.IsDownAgain = false;
                    Fail.LevelLag = 0;
                }

            }
            else
            {
                Debug.LogError("ObjsRoot is null");
            }

        }

    }




}
