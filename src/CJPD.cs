/*
 * Decides what happens when this feature is requested, from PlayerInfo's last cleared level and
 * the loaded scene; WordTip just forwards to IsLeve.
 */
using UnityEngine;

public class CJPD : MonoBehaviour {
	
	void Start () {
	}
	
	public void IsLeve()
	{
		PlayerInfo PlayerMessAge = PlayerInfo.GetInstence();
		int lastClearedLevel = PlayerMessAge.LastClearedLevelID; //当前完成的关卡ID		
		// Players whose last cleared level is 15 or above get through. Everyone else sees tip
		// 2553.
		if(lastClearedLevel >= 15)		
		{
			// Inside GameScene even a qualifying player only gets tip 2554; elsewhere the hall's
			// level panel and shop list are removed.
			if(Application.loadedLevelName=="GameScene")
			{
				GameHallSceneCtrl.Instance.LoadTipCJ(2554);
			}
			else
			{
				NorberoEngine.Singleton<GamblingManager>.Instance.SendMessage(true);	
				GameObject.Destroy (GameHallSceneCtrl.Instance.m_gLevelRead);
				if(GameHallSceneCtrl.Instance.m_shopList){
				GameHallSceneCtrl.Instance.m_shopList.gameObject.SetActive(false);}
			}
		}
		else
		{
			GameHallSceneCtrl.Instance.LoadTipCJ(2553);
		}
	}	
	
	void WordTip()
	{
		IsLeve();

	}
}
