/*
 * Builds a head-picture picker panel from the ModelHallHeadShow table. On start it sizes the
 * backgrounds for two pictures per row, then adds one clickable quad per record to the child
 * UIGrid, marking the selected one from PlayerPrefs or the default. Clicking a quad passes its
 * head and background texture names to MainPaperController, moves the marker to that quad,
 * refreshes the main hall head and destroys the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using NorberoEngine;
public class HallHeadShow : MonoBehaviour
{
    public static HallHeadShow instance;
    private ModelHallHeadShow hallHeadModel;
    List<ModelHallHeadShow> hallHeadModelList;
    public UISprite bgSprite;
    public UISprite bgSpriteT;
    public UISprite bgSpriteGray;
    private GameObject headSelectUI;
    private int bgWidth = 350;
    private int bgHeight = 180;
    public string normalHeadString = "touxiang_icon_01";
    private List<GameObject> headQuadList = new List<GameObject>();
    // Use this for initialization
    void Start()
    {
        instance = this;
        // HeadShow and HeadTexShow both read hallHeadModelList, so it has to be loaded before
        // either runs.
        hallHeadModelList = Singleton<DataManager>.Instance.GetModels<ModelHallHeadShow>(159);
        HeadShow();
        HeadTexShow();
        
    }

    private void SetNormalHead()
    { 
    }
    
    public void HeadTexShow()
    {
        int i = 0;
        headQuadList.Clear();
        foreach (ModelHallHeadShow headModel in hallHeadModelList)
        {
            GameObject grid = GetComponentInChildren<UIGrid>().gameObject;
            GameObject headQuad = Singleton<CreateObj>.Instance.CreateObjByString(grid.transform, "Prefabs/GameHall/HeadQuad");
           // The prefab's second child is the background quad; head and background get separate
           // textures, with the head at z -400 and depth 5 over the background's 4 so it draws in
           // front.
           GameObject BgQuad = headQuad.transform.GetChild(1).gameObject;
            headQuad.GetComponent<UITexture>().mainTexture = Singleton<UITextureMgr>.Instance.GetTexture(headModel.HeadName);
            BgQuad.GetComponent<UITexture>().mainTexture = Singleton<UITextureMgr>.Instance.GetTexture(headModel.HeadBgName);
            headQuad.transform.localPosition = new Vector3(0, 0, -400);
            BgQuad.transform.localPosition = new Vector3(0, 0, 0);
            // The marker sprite is shown only for the saved choice; with nothing saved, the
            // "touxiang_icon_01" record is treated as selected.
            if (PlayerPrefs.HasKey("HallHeadTex"))
            {
                string mainHallHeadTexture = PlayerPrefs.GetString("HallHeadTex");
                if (headModel.HeadName == mainHallHeadTexture)
                {
                    headQuad.GetComponentInChildren<UISprite>().enabled = true;
                }
                else
                {
                    headQuad.GetComponentInChildren<UISprite>().enabled = false;
                }
            }
            else if(headModel.HeadName == "touxiang_icon_01")
            {
                headQuad.GetComponentInChildren<UISprite>().enabled = true;
            }else{
                headQuad.GetComponentInChildren<UISprite>().enabled = false;
            }
            BgQuad.GetComponent<UITexture>().depth = 4;
            headQuad.GetComponent<UITexture>().depth = 5;
            
            headQuadList.Add(headQuad);
            int index = i;
            headQuad.name = "headPic" + index.ToString();
            // Copied into locals so each click handler keeps its own record's names.
            string headName = headModel.HeadName;
            string headBgName = headModel.HeadBgName;
           UIEventListener.Get(headQuad).onClick = (go) =>
           {
               MainPaperController.instance.hallHeadTexture = headName;
               MainPaperController.instance.hallHeadBgTexture = headBgName;
               // Hides every marker first so only the clicked quad keeps one, raised to depth 6.
               foreach (var quad in headQuadList)
               {
                   quad.GetComponentInChildren<UISprite>().enabled = false;
               }
               go.GetComponentInChildren<UISprite>().enabled = true;
               go.GetComponentInChildren<UISprite>().depth = 6;
               MainPaperController.instance.SetMainHallHeadShow();
               Destroy(this.gameObject);
           };
            i++;
        }
    }

    private void ChangeHeadShow(string name)
    {
        
    }

    public void HeadShow()
    {
        // Two pictures per row: 5 records give 2.5, rounded up to 3 rows, so bgHeight becomes 540
        // and the three sprites are 350x540, 390x580 and 310x500.
        float num = hallHeadModelList.Count / 2.0f;
        int row = Mathf.CeilToInt(num);
        // Scales the field in place from its starting 180, which Start does once.
        bgHeight = bgHeight * row;
        bgSprite.GetComponent<UISprite>().width = bgWidth;
        bgSprite.GetComponent<UISprite>().height = bgHeight;
        bgSpriteT.GetComponent<UISprite>().width = bgWidth + 40;
        bgSpriteT.GetComponent<UISprite>().height = bgHeight + 40;
        bgSpriteGray.GetComponent<UISprite>().width = bgWidth - 40;
        bgSpriteGray.GetComponent<UISprite>().height = bgHeight - 40;
        bgSpriteT.transform.localPosition = new Vector3(bgSpriteT.transform.localPosition.x, bgSpriteT.transform.localPosition.y, bgSpriteT.transform.localPosition.z);
        // Sets the panel's local y to bgWidth - 180, which is 170.
        this.gameObject.transform.localPosition = new Vector3(this.gameObject.transform.localPosition.x, bgWidth - 180, this.gameObject.transform.localPosition.z);
    }

    /// <summary>
    /// A click delivered to this panel itself closes it without changing the selection.
    /// </summary>
    protected void OnClick()
    {
		Destroy(gameObject);
    }

}
