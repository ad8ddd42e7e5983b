/*
 * Controls one message box. Each Init overload sets title and text and picks a button layout:
 * cancel only, a loading animation with no buttons and a 10 second timeout, or a yes button with
 * its own label and an optional close button. Button handlers destroy the box or run the stored
 * callbacks, and AnimtionShow drops TweenPosTarget in from above.
 */
using UnityEngine;
using System.Collections;

public class MessageBoxCtl : MonoBehaviour
{

    public UILabel lblTitile;
    public UILabel lblText;
    public GameObject AnimatObj;
    public MessageBox.BtnYesCallback yescall;
    public MessageBox.BtnNoCallBack nocall;

    public GameObject BtnYes;
    public GameObject BtnNo;
    public GameObject BtnCancel;
	
	public GameObject BtnClose;

    public GameObject TweenPosTarget;

    /// <summary>
    /// Set only by the timeout overload; read when timeOutInit finishes waiting.
    /// </summary>
    TimeOutCallBack mTimeoutcall;

    public delegate void TimeOutCallBack();


    public void ClickCancel()
    {
        GameObject.Destroy(this.gameObject);
    }
    public void ClickYes()
    {
        // Without a yes callback the click does nothing and the box stays open.
        if (yescall != null)
        {
            // Destroy takes effect at the end of the frame, so yescall still runs after this call.
            GameObject.Destroy(this.gameObject);
            yescall();
        }
    }

    public void ClickNo()
    {
        if (nocall != null)
        {
            // Unlike ClickYes, this leaves the box open.
            nocall();
        }
    }

    public void Init(string title, string text)
    {
        lblTitile.text = title;
        lblText.text = text;

        AnimatObj.SetActive(false);

        BtnCancel.SetActive(true);
        BtnYes.SetActive(false);
        BtnNo.SetActive(false);
		BtnClose.SetActive(false);

        // Clearing it makes a pending timeout from an earlier loading Init do nothing once this
        // plain box is shown.
        mTimeoutcall = null;
    }

    public void Init(string title, string text, TimeOutCallBack timeOutCall)
    {
        lblTitile.text = title;
        lblText.text = text;

        AnimatObj.SetActive(true);

        BtnYes.SetActive(false);
        BtnCancel.SetActive(false);
        BtnNo.SetActive(false);
		BtnClose.SetActive(false);

        StartCoroutine(timeOutInit(10));

        mTimeoutcall = timeOutCall;
    }

    public void Init(string title, string text, bool haveCloseBtn, string BtnTextName, MessageBox.BtnYesCallback mYesCall)
    {
        yescall = mYesCall;
        lblTitile.text = title;
        lblText.text = text;
        AnimatObj.SetActive(false);

        BtnYes.SetActive(true);
        BtnClose.SetActive(haveCloseBtn);
		BtnCancel.SetActive(false);
		BtnNo.SetActive(false);

        BtnYes.GetComponentInChildren<UILabel>().text = BtnTextName;
    }

    /// <summary>
    /// Waits the given seconds, then calls whatever mTimeoutcall holds at that moment.
    /// </summary>
    IEnumerator timeOutInit(float time)
    {
        yield return new WaitForSeconds(time);
        Debug.Log("timeout");
        if (mTimeoutcall != null)
        {
            mTimeoutcall();
        }
    }

    public void AnimtionShow()
    {
        if (TweenPosTarget != null)
        {
            TweenPosition animaTion = TweenPosTarget.GetComponent<TweenPosition>();
            if (animaTion == null)
                animaTion = TweenPosTarget.AddComponent<TweenPosition>();
            animaTion.style = UITweener.Style.Once;
            animaTion.method = UITweener.Method.BounceIn;
            // Starts half a screen above the rest point, e.g. y 540 on a 1080-pixel screen by
            // integer division, and bounces down to 0 over one second.
            animaTion.from = new Vector3(0, Screen.height / 2, 0);
            animaTion.to = new Vector3(0, 0, 0);
            animaTion.delay = 0;
            animaTion.duration = 1;
            // The box is activated before the tween restarts from its beginning.
            this.gameObject.SetActive(true);
            animaTion.ResetToBeginning();
            animaTion.Play();
        }
    }

    /// <summary>
    /// Same tween for boxes created outside self; it leaves the object's active state alone.
    /// </summary>
    public static void AnimtionShow(GameObject target)
    {
        if (target != null)
        {
            TweenPosition animaTion = target.GetComponent<TweenPosition>();
            if (animaTion == null)
                animaTion = target.AddComponent<TweenPosition>();
            animaTion.style = UITweener.Style.Once;
            animaTion.method = UITweener.Method.BounceIn;
            animaTion.from = new Vector3(0, Screen.height / 2, 0);
            animaTion.to = new Vector3(0, 0, 0);
            animaTion.delay = 0;
            animaTion.duration = 1;
            animaTion.ResetToBeginning();
            animaTion.Play();
        }
    }



    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
