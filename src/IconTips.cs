/*
 * Shows one icon per win condition of the current level and lets other code find an icon by its
 * condition. UpdateIcon must run first. It sets the static Instance, lays out and textures one
 * slot per condition, records each slot in conditionIcons and hides the unused slots. GetTf then
 * reads that map. Slots take their positions from the offsets array, which is filled according to
 * the number of conditions.
 */
using DataModel;
using NorberoEngine;
using System;
using System.Collections.Generic;
using UnityEngine;

    public class IconTips : MonoBehaviour
    {
        /// <summary>
        /// Assigned only in UpdateIcon, so Instance stays null until the first UpdateIcon call.
        /// </summary>
        static IconTips instance;
        int tipNum;
        float offsetx = 30;
        float offsety = 30;      
        Transform uiTip;
        int nowValue;//头顶api的当前数量
        int tipTotalNum;
        /// <summary>
        /// Icon slots; the hide loop in UpdateIcon reaches index 3, so four entries are needed.
        /// </summary>
        public UITexture[] tx;

        public GameObject[] tip;
        GameObject obj;

        /// <summary>
        /// Maps a win condition, cast to int, to the slot GameObject that shows its icon.
        /// </summary>
        Dictionary<int, GameObject> conditionIcons;

       /// <summary>
       /// Layout scratch array; entry i becomes the local position of tx[i].
       /// </summary>
       public Vector3[] offsets;

       Vector3 scaleLittle = new Vector3(0.8f, 0.8f, 1f);
       Vector3 scaleNormal = new Vector3(1f, 1f, 1f);
        Vector3 scale;

        public static IconTips Instance
        {
            get {
                return instance;
            }
        }

        /// <summary>
        /// Rebuilds conditionIcons and sets instance on every call. GetTf depends on this having run
        /// first, since conditionIcons is created here.
        /// </summary>
        public void UpdateIcon()
        {
            // A new map on each call drops the previous level's entries, so GetTf only finds
            // current conditions.
            conditionIcons = new Dictionary<int, GameObject>();

            instance = this;

            LevelDetail data = MainPaperController.instance.GetCurLevelDetial();

            LevelInfo levelinfo = data.mCureLevelInfo;
            int count = levelinfo.m_lWinconditions.Count;
            
            offsetx = 30f;
            offsety = 30f;
            // With zero conditions nothing is shown or hidden, and the map stays empty.
            if (count > 0)
            {
                obj = tip[0];
                obj.SetActive(true);
                // Returning here leaves tip[0] active but registers no icons.
                if (tx == null)
                    return;
                int i = 0;
                // Counts 1 to 4 have fixed layouts; with two conditions the icons sit at x = -30
                // and x = +30.
                switch (count)
                {
                   case 1 :
                        offsets[0] = Vector3.zero;
                        scale = scaleNormal;    
                        break;

                   case 2 :
                        offsets[0] = Vector3.left * offsetx;
                        offsets[1] = Vector3.right * offsetx;
                        scale = scaleNormal;
                        break;
                    case 3:                        
                        offsets[0] = Vector3.left * 60;
                        offsets[1] = Vector3.right * 20;
                        offsets[2] = Vector3.right * 90;
                        scale = scaleNormal;
                        break;
                    case 4:                       
                        offsets[0] = Vector3.left * 100;
                        offsets[1] = Vector3.left * 37;
                        offsets[2] = Vector3.right * 20;
                        offsets[3] = Vector3.right * 82;
                        scale = scaleNormal;
                        break;
                }
                
                 // Slots follow the enumeration order of the win conditions, so the first
                 // condition gets offsets[0].
                 foreach(var condition in  levelinfo.m_lWinconditions)
                 {
                    int key = (int)condition.Key;               
                     tx[i].gameObject.SetActive(true);
                     tx[i].transform.localPosition = offsets[i];
                    tx[i].transform.localScale = scale;
                    tx[i].material = UITextureMgr.Instance.GetMatByTextureName(getTexNameByWinConditon(condition.Key));
                    conditionIcons.Add(key,tx[i].gameObject);
                     i++;
                 }
                 // Slots after the last used one are hidden; with 3 conditions only tx[3] is
                 // turned off.
                 for (int j = i; j < 4; j++)
                 {
                     tx[j].gameObject.SetActive(false);
                 }
            }
        }

        /// <summary>
        /// 根据胜利条件，获取对应的图片地址
        /// </summary>
        public string getTexNameByWinConditon(eLevelWinCondition con)
        {
            // The sentinel survives when no case matches and is returned after the log line.
            string s = "error";
            switch (con)
            {
                case eLevelWinCondition.collect_c1:
                case eLevelWinCondition.collect_c2:
                case eLevelWinCondition.collect_c3:
                case eLevelWinCondition.collect_c4:
                case eLevelWinCondition.collect_c5:
                case eLevelWinCondition.collect_c6:
                    // The six collect conditions map arithmetically: a condition with integer
                    // value 3 becomes eTextureName value (3 - 1) * 4 = 8.
                    s = MainGameManager.GetTexturePath((eTextureName)(((int)con - 1) * 4));
                    break;
                case eLevelWinCondition.collect_Five:
                    s = MainGameManager.GetTexturePath(eTextureName.color_colorItem);
                    break;
                case eLevelWinCondition.collect_gold:
                    s = MainGameManager.GetTexturePath(eTextureName.glod_item);
                    break;
                case eLevelWinCondition.collect_ice:
                    s = MainGameManager.GetTexturePath(eTextureName.ice_block1);
                    break;
                case eLevelWinCondition.collect_snow:
                    s = MainGameManager.GetTexturePath(eTextureName.snow_block1);
                    break;
            }
            if (s.Equals("error"))
            {
                Debug.Log("Error to load tex name");
            }
            return s;
        }

        /// 根据传入的表示小动物api的常量获取该小动物的transform         
        public Transform GetTf(int condition)
        {
            GameObject icon;
            // Returns null for a condition that is not in the current level.
            if (conditionIcons.TryGetValue(condition, out icon))
                return icon.transform;
            else
                return null;
        }
        void Update()
        {
         
        }
    }
