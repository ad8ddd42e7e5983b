/*
 * Keeps a reference time in PlayerPrefs under LastTime: Save stamps the current time, and timespan
 * returns the time since that stamp, with an exact zero replaced by 360 seconds.
 */
using UnityEngine;
using System;
using NorberoEngine;
public class TimeHelper:Singleton<TimeHelper>
{
	
	#region 记录时间
	
	const string LastTimeKey = "LastTime";
	
	private DateTime m_sLastTime;
	
	public	System.DateTime LastTime
	{
		get
		{
			m_sLastTime=DateTime.Parse(PlayerPrefs.GetString(LastTimeKey, DateTime.Now.ToString()));
			return m_sLastTime;
		}
		set
		{
			this.m_sLastTime = value;
			PlayerPrefs.SetString(LastTimeKey, m_sLastTime.ToString());
		}
	}
	
	//记录时间差
	public TimeSpan timespan()
	{
		TimeSpan ts = DateTime.Now - LastTime;
	if(ts.TotalSeconds == 0) {ts = TimeSpan.FromSeconds(360);}
		return ts;
	}
	
	//保存时间
	public void Save()
	{
		LastTime = DateTime.Now;
	}
	#endregion
}
