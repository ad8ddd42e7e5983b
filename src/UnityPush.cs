using UnityEngine;
using System;

public class UnityPush : MonoBehaviour
{

	private string ImagePath;
	void Start ()
	{
		AndroidJavaClass jc=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject _currentActivity= jc.GetStatic<AndroidJavaObject>("currentActivity"); 
		ImagePath="com.evronor.hssx.push.AndroidPushService";
		_currentActivity.Call("isServiceRunning",_currentActivity,ImagePath);
	}
	
	/// <summary>
	/// Schedules an Android reminder for when energy should be full again. Nothing is scheduled at
	/// 30 energy or more.
	/// </summary>
	public static void AndroidPush()
	
	{
		
		if(PlayerInfo.GetInstence().GetPower()>=30)
		
		{
			
			return;
			
		}
		
		TimeSpan ts;
		
		ts =new TimeSpan();
		
		System.DateTime powerTime=System.DateTime.Parse(PlayerPrefs.GetString("PowerTime"));
		
		ts=System.DateTime.Now-powerTime;
		
		// The formula assumes 3000 seconds per missing point. For example, 27 energy with 600
		// seconds gone gives 3000 * 3 - 600 = 8400.
		int time=3000*(30-PlayerInfo.GetInstence().GetPower())-(int)ts.TotalSeconds;
		
		Debug.LogError("time="+time);
		AndroidJavaClass jc=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject _currentActivity= jc.GetStatic<AndroidJavaObject>("currentActivity"); 
		_currentActivity.Call("StartNewService",_currentActivity,time);
	}
	void Update ()
	{
	}
}
