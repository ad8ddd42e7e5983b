/*
 * Positions the collect-target row and looks up item models by ID from DataManager.
 */
using UnityEngine;
using System.Collections.Generic;

using NorberoEngine;

public class UIGameInTarget : MonoBehaviour
{
    public GameObject[] target_ITEM;

    int mElemNum_1 = 0;
    int mElemNum_2 = 0;
    int mElemNum_3 = 0;

    public void Init()
    {
        // i is always 1 here, so the row's parent always moves to x -43, y -35.
        int i = 0;
        ++i;
        if (3 != i)
        {
            target_ITEM[0].transform.parent.localPosition = new Vector3(i == 1 ? -43 : -113, -35);
		}

        UpdateCollectNum();//初始化显示
    }

	public void UpdateCollectNum()
	{
        
	}

	ModelItem GetModeItem(int id){
		List<ModelItem> models = Singleton<DataManager>.Instance.GetModels<ModelItem>((int)eDataType.DT_ITEM);
		// A linear search returns the first item with a matching ID, or null when none matches.
		foreach (ModelItem item in models) {
			if(item.ID == id){
				return item;
			}
		}
		return null;
	}
}
