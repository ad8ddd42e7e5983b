using UnityEngine;
using System;

public class UnityPush : MonoBehaviour
{

	private string ServiceName;
	void Start ()
	{
		AndroidJavaClass jc=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject _currentActivity= jc.GetStatic<AndroidJavaObject>("currentActivity"); 
		ServiceName="com.evronor.hssx.push.AndroidPushService";
		_currentActivity.Call("isServiceRunning",_currentActivity,ServiceName);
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
		
		System.DateTime powerTime=System.DateTime.Parse(PlayerPrefs.GetString("PowerTime"));
		
		ts=System.DateTime.Now-powerTime;
		
		// 300 seconds (5 minutes) per missing point, as GameHallAgain regenerates; points already
		// granted since PowerTime (hoursNow while ExitPowerss is 1) are part of that time. For
		// example, 29 energy after 2 granted, with 600 seconds gone, gives 300 * 3 - 600 = 300.
		int time=300*(30-PlayerInfo.GetInstence().GetPower()+PlayerPrefs.GetInt("ExitPowerss")*PlayerPrefs.GetInt("hoursNow"))-(int)ts.TotalSeconds;
		
		Debug.LogError("time="+time);
		AndroidJavaClass jc=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject _currentActivity= jc.GetStatic<AndroidJavaObject>("currentActivity"); 
		_currentActivity.Call("StartNewService",_currentActivity,time);
	}
	// Leaving the game schedules the reminder.
	void OnApplicationQuit()
	{
		AndroidPush();
	}
	void Update ()
	{
	}
}
