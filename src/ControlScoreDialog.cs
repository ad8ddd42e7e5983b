/*
 * Drives the end-of-level score dialog: opening it from a prefab or sliding an existing one back
 * in, showing the score and star reveal, and routing its buttons and the Android back key to the
 * game hall. Start finds the score label, fetches effect 36 as a template and reads
 * GameBgUI.starLevel before showing the score and stars. StarLevelShow hides every star and
 * effect, then spawns effect copies at fixed positions with a sound, and coroutines switch stars
 * on after short delays. Both ways out go through ScreenManager.ChangeScreen with GAMEHALL and
 * LOADING after setting PlayerInfo's OpenNextLevelUI flag.
 */
using UnityEngine;
using System.Collections;
using NorberoEngine;

public class ControlScoreDialog : MonoBehaviour {

    /// <summary>
    /// This is the delay between an effect appearing and its star turning on. It is also the wait
    /// before the second star's effect.
    /// </summary>
    const float starAndEffectBetweenTime = 0.3f;

    private static ControlScoreDialog _controlScoreDialog;

    /// <summary>
    /// The open score dialog's component. Before the dialog exists, a plain instance that can only
    /// open it (OpenScoreDialog uses no state of its own).
    /// </summary>
    public static ControlScoreDialog controlScoreDialog {
        get {
            if (_controlScoreDialog == null) {
                _controlScoreDialog = FindObjectOfType<ControlScoreDialog> () ?? new ControlScoreDialog ();
            }
            return _controlScoreDialog;
        }
    }

    public GameObject[] star;
    public GameObject[] starEffect;
    public UILabel labelScore;
    /// <summary>
    /// The field starts at 1, and the LevelNameInt setter logs and ignores anything below 1.
    /// </summary>
    private int levelNameInt=1;

    public UILabel labelLevelName;

    //灰色背景设置
    public GameObject grayBg;
	
    LevelDialogManager levelDialogManager;

    int starLevel;//星级

    int scoreValue;//分数

    GameObject showScore;
    GameObject starEff;

    public int ScoreValue {
        get {
            return scoreValue;
        }
        set {
            // Negative values are logged and ignored, so ScoreValue keeps its previous value.
            if (value < 0) {
                Debug.Log ("Error:分值不可以为负值");
            } else {
                scoreValue = value;
            }
        }
    }

    public int LevelNameInt {
        get {
            return levelNameInt;
        }
        set {
            if (value < 1) {
                Debug.Log ("Error:关卡级别不能小于1");
            } else {
                levelNameInt = value;
            }
        }
    }

    // Use this for initialization
    void Start() {

        // Start needs this child path to exist, and ShowScore writes into the label found here.
        showScore = transform.FindChild ("Dialog-Wondows/Score/Label").gameObject;

        // Effect 36 is kept as a template, and each revealed star instantiates its own copy.
        starEff = Singleton<GameEffectMgr>.Instance.GetEffectObj (36);
        Debug.Log (starEff.name);

        //获取场景上的星级信息
		starLevel=GameBgUI.starLevel;

        // ShowScore reads m_CountScore from MainGameManager, not ScoreValue.
        ShowScore ();

        StarLevelShow(starLevel);
	}

    /// <summary>
    /// 开启分数对话框
    /// </summary>
	public void OpenScoreDialog(){
        // The first open instantiates the prefab and renames it to the prefab name, dropping
        // Unity's (Clone) suffix, so this same Find matches it later. After that, opening only
        // replays the tween.
        if (!GameObject.Find("Panel-ScoreDialog"))
        {
            GameObject scorePanel = Resources.Load("Prefabs/UIPauseAndScore/Panel-ScoreDialog") as GameObject;
            GameObject.Instantiate(scorePanel).name = scorePanel.name;
        }
        else
        {
            GameObject.Find("Panel-ScoreDialog").GetComponentInChildren<TweenPosTool>().StartTween(false);
        }
	}

    /// <summary>
    ///分数对话框关闭
    /// </summary>
    public void CloseScoreDialog(){
        // StartTween(true) plays the closing slide, and the object tagged UIScore is destroyed 0.5
        // s after the tween starts.
        GetComponentInChildren<TweenPosTool>().StartTween(true);
        Destroy (GameObject.FindWithTag ("UIScore"), 0.5f);

    }

    /// <summary>
    /// 分数对话框“下一关”
    /// </summary>
    public void ButNextLevel(){
	    // This flag, set here and cleared in ButToGameHall, is the only difference between the two
	    // ways back to the hall.
	    PlayerInfo.GetInstence().OpenNextLevelUI = true;
	    ScreenManager.Instance.ChangeScreen (this, "GAMEHALL", "LOADING");
    }
	/// <summary>
	/// 安卓物理返回键
	/// </summary>
	void OnEnable(){
		// Binds the back key while the dialog is enabled. OnDisable sets it to null, whatever else
		// may have been bound in the meantime.
		AndroidBackKey.Instance.ClickBackKey = ButToGameHall;
	}
	/// <summary>
	/// 安卓物理返回键
	/// </summary>
	void OnDisable(){
		AndroidBackKey.Instance.ClickBackKey = null;
	}
	/// <summary>
	/// 分数对话框“回到大厅”
	/// </summary>
	public void ButToGameHall(){
		PlayerInfo.GetInstence().OpenNextLevelUI = false;
		ScreenManager.Instance.ChangeScreen (this, "GAMEHALL", "LOADING");
	}

    /// <summary>
    /// 分数对话框的“炫耀一下”
    /// </summary>
    public void ButXuanYao(){
    }

    public void ShowScore () {
        showScore.GetComponent<UILabel> ().text = "分数" + MainGameManager.instance.curLevelinfo.m_CountScore.ToString ();
    }

	/// <summary>
	/// 根据星星与特效的位置，来做出显示这两类动画的时间
	/// </summary>
	/// <param name="starEvaluation">Star evaluation.</param>
	void StarLevelShow(int starEvaluation){

		// Everything starts hidden, so a rating of 0 or less shows no stars, effects or sound.
		foreach (GameObject effectEach in starEffect) {
			effectEach.SetActive(false);
		}
		foreach (GameObject starEach in star) {
			starEach.SetActive(false);
		}
	
		// For a rating of 3, effect one and its sound play at once and star 1 appears at 0.3 s.
		// Effect two plays at 0.3 s with star 2 at 0.6 s, and effect three at 0.6 s with star 3 at
		// 0.9 s. Ratings above 3 play like 3.
		if (starEvaluation > 0) {

			
			GameObject starEffectOne = GameObject.Instantiate(starEff);
			starEffectOne.AddComponent<RenderQueue>();
			starEffectOne.transform.position = new Vector3(-124.5f, 320.7f, -700);

            Singleton<PlaySoundManager>.Instance.PlaySound(28, 8f);

            StartCoroutine (StarShow (starAndEffectBetweenTime,1));


			if (starEvaluation > 1) {
				StartCoroutine(StarShowTwo(starAndEffectBetweenTime));

				if (starEvaluation > 2) {
					StartCoroutine(StarShowThree(0.6f));
				}
			}
		}
	}

	IEnumerator StarShowTwo(float time){

		yield return new WaitForSeconds (time);

        GameObject starEffectClone = GameObject.Instantiate(starEff);
		starEffectClone.AddComponent<RenderQueue>();
		starEffectClone.transform.position = new Vector3(11.5f, 320.5f, -700);

        Singleton<PlaySoundManager>.Instance.PlaySound(28, 8f);

        StartCoroutine (StarShow (starAndEffectBetweenTime,2));
	}

	IEnumerator StarShowThree(float time){
		
		yield return new WaitForSeconds (time);
        GameObject starEffectClone = GameObject.Instantiate(starEff);
		starEffectClone.AddComponent<RenderQueue>();
		starEffectClone.transform.position = new Vector3(147.6f, 320.5f, -700);

        Singleton<PlaySoundManager>.Instance.PlaySound(28, 8f);

        StartCoroutine (StarShow (starAndEffectBetweenTime,3));
	}


	IEnumerator StarShow(float time,int level){

		yield return new WaitForSeconds (time);

		// The star index is level minus one, and any other level switches nothing on.
		switch (level) {
		case 1:
			star [0].SetActive (true);
			break;
		case 2:
			star [1].SetActive (true);
			break;
		case 3:
			star [2].SetActive (true);
			break;
		}
	}
}
