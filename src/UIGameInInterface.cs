/*
 * Updates the in-game HUD: target score, remaining steps or time, the multiplier bar and score,
 * and the star markers along the 300-unit score bar. GetInstance finds the scene's component on
 * first use and caches it. Start turns on the top and bottom dialogs, refreshes the props and
 * shows the score target. RefreshTime and RefreshStep also drive prop tip effects while the
 * remaining limit is above 0 and up to 10.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using NorberoEngine;

public class UIGameInInterface : BaseUIInterface
{
    private static UIGameInInterface Instance;

    public UILabel UITarget_Score;                  //UI显示目标分数
    public UIGameInTarget UITarget_Collect;             //UI显示收集目标

    public UILabel UILimit;                             //UI显示步数或者时间
    public List<UISprite> awardStarsList = new List<UISprite>();    //UI显示获得的奖励星
    public GameObject UIScore_Start;                      //UI分数条  
    public UIProgressBar UIScore_ScoreProgressBar;      //UI分数进度条
    public UIProgressBar UIScore_MultipleProgressBar;   //UI倍数进度条
    public UILabel UIScore_Multiple;                    //UI显示倍数
    public UIPropManager UIProp;

    public UISprite LevelIcon;             //集资目标

    public UIPanel RelivePanel;                  //复活界面
    public UIPanel Recharge;                     //充值界面

    public Transform bottomDialog, topDialog;

    private int TargetScore = -1;	// 过关分值
    public static UIGameInInterface GetInstance()
    {
        if (Instance == null)
        {
            // If no such component is in the scene, reading .gameObject throws here.
            GameObject UI = UnityEngine.Object.FindObjectOfType<UIGameInInterface>().gameObject;
            Instance = UI.GetComponent<UIGameInInterface>();
        }
        return Instance;
    }

	void Start()
    {
        bottomDialog.gameObject.SetActive(true);
        topDialog.gameObject.SetActive(true);
        UIProp.UpdateProps();
		SetLevelTarget();
    }

	/// <summary>
	/// 设置显示指引
	/// </summary>
	public void SetLevelTarget()
	{
        //判断目标类型
        UITarget_Score.gameObject.SetActive(true);
	}

    public void RefreshPassTarget(int _passTarget)
    {
        // Only the first value passed is kept in TargetScore, where -1 marks it as unset.
        if (TargetScore == -1)
        {
            TargetScore = _passTarget;
        }

        // Negative targets clamp to 0, and 0 is shown as Perfect; e.g. -20 shows Perfect and 1500
        // shows 1500. The bracketed hex codes are NGUI colour tags.
        _passTarget = _passTarget < 0 ? 0 : _passTarget;

		UITarget_Score.text = "[E3A75A]Target:[FFFFFF]" + (_passTarget == 0 ? "Perfect" : _passTarget.ToString());

    }
    public void RefreshTime(float _limitValue, float _totalLimitValue)
    {
        PlayPropTipEffect(_limitValue);
        UILimit.text = "时间\n" + _limitValue.ToString();
    }
    public void RefreshStep(int _limitValue, int _totalLimitValue)
    {
        PlayPropTipEffect(_limitValue);
        UILimit.text = "步数\n" + _limitValue.ToString();
    }
    public void RefreshTimesValue(float _timesValue)
    {
        UIScore_MultipleProgressBar.value = _timesValue;
    }
    public void RefreshTimesScore(int _awardScore)
    {
        UIScore_Multiple.text = "Score:" + _awardScore.ToString();
    }
    public void RefreshAwardStars(ModelLevelDetail model)
    {
        float progressValue = 0;
        Transform starsTransform = UIScore_Start.transform.GetChild(0);

        // Each marker's x is its threshold's share of the three-star score times 300; e.g. Scores1
        // 500, Scores2 1000 and Scores3 2000 put markers at 75, 150 and 300. The integers are cast
        // to float so the ratio keeps its fraction.
        progressValue = (float)model.Scores1 / model.Scores3;
        starsTransform.localPosition = new Vector3(progressValue * 300, 38, 0);

        starsTransform = UIScore_Start.transform.GetChild(1);
        progressValue = (float)model.Scores2 / model.Scores3;
        starsTransform.localPosition = new Vector3(progressValue * 300, 38, 0);

        starsTransform = UIScore_Start.transform.GetChild(2);
        progressValue = (float)model.Scores3 / model.Scores3;
        starsTransform.localPosition = new Vector3(progressValue * 300, 38, 0);
    }
    public void RefreshAwardScore(float _awardTotalScore)
    {
        // The bar fills inversely to the fraction given. Markers whose x lies below 300 times that
        // fraction switch to the reached sprite; e.g. 0.5 gives a bar value of 0.5 and lights
        // markers under 150. Sprites are not switched back when the fraction falls.
        UIScore_ScoreProgressBar.value = 1 - _awardTotalScore;
        float needDistance = 300 * _awardTotalScore;

        for(int i = 0; i< UIScore_Start.transform.childCount;i++)
        {
            Transform child = UIScore_Start.transform.GetChild(i);
            if (needDistance > child.localPosition.x)
            {
                child.GetComponent<UISprite>().spriteName = "gamein_ditu_07";
            }
        }
    }


    /// <summary>
    /// 强制游戏退出，在中断的时候也调用保存游戏
    /// </summary>
    void OnApplicationQuit()
    {
        TeachingManger.Instance.ExitGame();
    }

    /// <summary>
    /// 播放道具提示动画
    /// </summary>
    void PlayPropTipEffect(float limit)
    {
        // Effects are cleared when there is no prop manager, more than 10 left, or exactly 0 left.
        // So only values above 0 and up to 10 call SetEffect on every prop, and time values such
        // as 0.5 count too.
        if (UIProp == null || limit > 10)
        {
            Singleton<UIEffectManger>.Instance.ClearEffect();
            return;
        }

        if (limit == 0)
        {
            Singleton<UIEffectManger>.Instance.ClearEffect();
            return;
        }

        for (int i = 0; i < UIProp.mProps.Length; i++)
        {
            UIProp.mProps[i].SetEffect();
        }
    }
}
