using UnityEngine;

public class ControlPauseDialog : MonoBehaviour {

    public GameObject grayBg;

    LevelDialogManager levelDialogManager;
    private static ControlPauseDialog _controlPauseDialog;

    /// <summary>
    /// The scene's own pause dialog component, found on first access and reused while it lives.
    /// </summary>
    public static ControlPauseDialog controlPauseDialog {
        get {

            if (_controlPauseDialog == null) {
                _controlPauseDialog = FindObjectOfType<ControlPauseDialog> ();
            }
            return _controlPauseDialog;
        }
    }

    // Use this for initialization
    void Start() {
    }
	
    // Update is called once per frame
    void Update() {
    }

    /// <summary>
    /// The prefab is instantiated only once. Later calls replay the tween on the existing panel.
    /// The clone takes the prefab's name so the Find by name keeps matching it.
    /// </summary>
    public void OpenPauseDialog() {
        if (!GameObject.Find ("Panel-PauseDialog")) {
            GameObject pausePanel = Resources.Load ("Prefabs/UIPauseAndScore/Panel-PauseDialog") as GameObject;
            GameObject.Instantiate(pausePanel).name = pausePanel.name;
        } else {
            GameObject.Find ("Panel-PauseDialog").GetComponentInChildren<TweenPosTool> ().StartTween (false);
        }
    }

    /// <summary>
    ///暂停对话框关闭
    /// </summary>
    public void ClosePauseDialog() {
        Debug.Log ("gagfa");
        // StartTween(true) plays the dialog out, while OpenPauseDialog passes false to bring it
        // back in.
        GetComponentInChildren<TweenPosTool> ().StartTween (true);
        Debug.Log(11);
	}

    /// <summary>
    /// 暂停对话框里重玩本关
    /// </summary>
    public void PauseDialogReset() {
        Debug.Log("暂停对话框“重玩本关”");
    }

    /// <summary>
    /// 暂停对话框里面退出本关
    /// </summary>
    public void PauseDialogExit(){
        Debug.Log("暂停对话框“退出本关”");
        // Leaving the level goes to the hall through the loading screen.
        ScreenManager.Instance.ChangeScreen (this, "GAMEHALL", "LOADING");
    }
}
