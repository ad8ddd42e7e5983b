/*
 * Runs one countdown at a time and then calls a stored callback. TimeControl with timeStart true
 * sets the wait and the callback. Update adds smoothed frame time and, once the total exceeds the
 * wait, stops, resets and invokes the callback.
 */
using UnityEngine;

public class TemTimeControl : MonoBehaviour 
{
	public static TemTimeControl instance;

	bool isStart =false;
	float timeNum = 0;
	float timeControlNumber = 0;
	bool isStartClear = false;
	float timeNumClear = 0;
	float timeControlNumberClear = 0;
	public FinishCallBackAdd3 FuctionMethodAdd3;

	public delegate void FinishCallBackAdd3 ();

	public event FinishCallBackAdd3 finishCallBackEventAdd3;

	void Start () 
	{
		instance = this;
		FuctionMethodAdd3 = null;
	}
	void Update () 
	{
		if (isStart)
			timeNum += Time.smoothDeltaTime;

		// The comparison is strict: with a wait of 2, the callback fires on the first frame whose
		// total passes 2 seconds.
		if (timeNum > timeControlNumber)
		{
			isStart = false;
            timeNum = 0;
            Debug.Log("huhuh=" + timeNum + "^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^");
			FuctionMethodAdd3 ();
		}
	}

	public void TimeControl (bool timeStart, float waitTimeNum, FinishCallBackAdd3 finishCallBackFun)
	{
		if (timeStart) 
		{
			timeControlNumber = waitTimeNum;	
			isStart = true;
			FuctionMethodAdd3 = finishCallBackFun;	
		}
	}

	void finishCallBackMethod ()
	{
		
		Debug.Log ("lalallalalaallalalalalalaalal***********************finishCallBack");
		FuctionMethodAdd3 = null;
	}
}
