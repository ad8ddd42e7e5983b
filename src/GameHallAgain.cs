/*
 * Regenerates energy from wall-clock time kept in PlayerPrefs. Each frame, while the PowerNew
 * clone sits under the main camera and energy is below Power.MaxPower, the time since "PowerTime"
 * is split into whole five-minute points, leftover minutes and seconds. ShowTime grants those
 * points and writes the countdown text into the static GameScencePower. "ExitPowerss" and
 * "hoursNow" record points already granted since PowerTime, so later frames add only new ones;
 * PowerTime restarts when a cycle completes or the span is out of range.
 */
using UnityEngine;
using System;
using NorberoEngine;
public class GameHallAgain : MonoBehaviour 

{
	
	private static GameHallAgain again;
	public bool FULL = false;
	public static string GameScencePower;
	public static  GameObject BuySuitUIObj;
	public static GameObject BuySultObj;
	
	
	void Start()
	{
		LoadBuySuitUI();
	}
	
	/// <summary>
	/// Caches the first instance found in the scene and returns it on later calls.
	/// </summary>
	public static GameHallAgain GetInstance()
	{
		if(!again)
		{
			again = FindObjectOfType<GameHallAgain>();
		}
		return again;
	}
	
 	void Update() 
	{
		
			
		UpdateTime();
		
	}
	
	public void UpdateTime()
	{
		// Below full energy, PowerTime must already hold a date string that DateTime.Parse
		// accepts.
		if(!GameObject.Find("GameMainCamera/PowerNew(Clone)"))
			return;
		FULL = PlayerInfo.GetInstence().GetPower() >= Power.MaxPower;
		if(FULL)
		{
			
			PlayerPrefs.SetInt("NextTime",0);
			PlayerPrefs.SetInt("ExitPowerss",0);
			
			return;
			
		}
		
		
		TimeSpan ts;
		System.DateTime powerTime=System.DateTime.Parse(PlayerPrefs.GetString("PowerTime"));
		ts=System.DateTime.Now-powerTime;
		int nextTime=(int)ts.TotalMinutes;
		// Example: 12 minutes 30 seconds elapsed gives power 2, minute 2, second 30.
		int power=(int)ts.TotalMinutes/5;
		int minute=(int)ts.TotalMinutes%5;
		
		int second=ts.Seconds%100;
		
		ShowTime(power,minute,second,nextTime);
	}	
	
	
	public void ShowTime(int power, int ExitTime,int Nowsecond ,int NextTime) 
	{
		#region
		// 750 or more minutes, or a negative span from a clock moved back, restarts PowerTime and
		// grants a flat 30.
		if(power>=150 || power<0)
		{
			
			PlayerPrefs.SetString("PowerTime",System.DateTime.Now.ToString());
			PlayerInfo.GetInstence().AddPlayerPower(30);
			return;
			
		}
		else
		{
		if(power>=1)
		{
		if((ExitTime!=0||Nowsecond!=0))
		{
			if(PlayerPrefs.GetInt("ExitPowerss")==0)
			{
				
			PlayerInfo.GetInstence().AddPlayerPower(power);
				
			PlayerPrefs.SetInt("ExitPowerss",1);
			
				PlayerPrefs.SetInt("hoursNow",power);
			}
			// Adds only the growth since hoursNow: hoursNow 2 and power 3 adds 1, then hoursNow
			// becomes 3.
			if(PlayerPrefs.GetInt("ExitPowerss")==1 && power - PlayerPrefs.GetInt("hoursNow")>0)
			{
				secondNow=power - PlayerPrefs.GetInt("hoursNow");
			PlayerInfo.GetInstence().AddPlayerPower(secondNow);
				
			PlayerPrefs.SetInt("hoursNow",power);
			}
			if(59-Nowsecond>=10)
			{
				
				if(4-ExitTime<0)
				{
					PlayerPrefs.SetString("PowerTime",System.DateTime.Now.ToString());		
				}
				// Minute 2 and second 30 give "02:29" followed by the suffix.
				GameScencePower="0"+(4-ExitTime)+":"+(59-Nowsecond)+"后"+"+1";
				
			}
			else
			{
				if(Nowsecond==0)
				{
					GameScencePower = "0"+(4-ExitTime)+":00后+1";
				}
				else if((59-Nowsecond)==0)
				{
					GameScencePower = "0"+(4-ExitTime)+":00后+1";
				}
				else if(4-ExitTime<0)
				{
					PlayerPrefs.SetString("PowerTime",System.DateTime.Now.ToString());
				}
				GameScencePower="0"+(4-ExitTime)+":0"+(59-Nowsecond)+"后"+"+1";
			}
			
			if((4-ExitTime)==0 && ((59-Nowsecond)==0))
			{
				PlayerInfo.GetInstence().AddPlayerPower(1);
				PlayerPrefs.SetString("PowerTime",System.DateTime.Now.ToString());
				PlayerPrefs.SetInt("ExitPowerss",0);
			}
			
			UpdatePlayerStrengthValue();
			
			return;
		}
			}
		#endregion
		}
		
		#region
		// Reached before the first point, or at an exact multiple of five minutes; this part
		// mostly formats the countdown.
		if(59-Nowsecond >= 10)
		{
			GameScencePower="0"+(4-ExitTime)+":"+(59-Nowsecond)+"后"+"+1";
		}
		else
		{
			if(Nowsecond==0)
			{
				GameScencePower = "0"+(4-ExitTime)+":00后+1";
			}
			GameScencePower="0"+(4-ExitTime)+":0"+(59-Nowsecond)+"后"+"+1";
		}
		
		// At 4:59 elapsed, the last second of the first cycle, one point is granted and PowerTime
		// restarts.
		if((power==0) &&(ExitTime==4)&&((59-Nowsecond)==0))
		{
		
		PlayerInfo.GetInstence().AddPlayerPower(1);
		PlayerPrefs.SetString("PowerTime",System.DateTime.Now.ToString());
	}
	UpdatePlayerStrengthValue();
	}
	    #endregion
	
	public void UpdatePlayerStrengthValue()
	{
		FULL = PlayerInfo.GetInstence().GetPower() >= Power.MaxPower;
	}
	
	/// <summary>
	/// BuyResult is created on every call; the suit-buy UI is created only once, hidden, and shared
	/// through the static field.
	/// </summary>
	public void LoadBuySuitUI()
	{
			#region  //GameObject BuySultObj
			BuySultObj = Singleton<CreateObj>.Instance.CreateObjByString(Camera.main.transform, "Prefabs/MenuBtns/BuyResult");
		    BuySultObj.transform.localPosition = new Vector3(0.0f, -1.0f,100.0f);
			#endregion
		if (!BuySuitUIObj) 
		{
			BuySuitUIObj = Singleton<CreateObj>.Instance.CreateObjByString(Camera.main.transform, "Prefabs/suit/buy");
			BuySuitUIObj.transform.localPosition = new Vector3 (0.0f, 0.0f,50.0f);
			BuySuitUIObj.SetActive (false);
		} 
		
	}
	public static int hoursNow;
	public static int secondNow;
}
