/*
 * Closes the system settings panel from its exit button or the Android back key. It plays the hide
 * sound, slides the parent panel out, and destroys Camera/SystemSetUI after 0.3 s.
 */
using UnityEngine;
using System.Collections;
using NorberoEngine;

public class ExitBtn : MonoBehaviour {
    private Transform myTrans;

    private delegate void DeleMothod();

	void Start () {
        myTrans = transform;
	}

    /// <summary>
    /// 安卓物理返回键
    /// </summary>
    void OnEnable()
    {
        AndroidBackKey.Instance.ClickBackKey = OnClick;
    }

    void OnDisable()
    {
        AndroidBackKey.Instance.ClickBackKey = null;
    }

    void OnClick()
    {
        Singleton<PlaySoundManager>.Instance.PlayPanelHideSound();
        GameObject parentObj = transform.parent.gameObject;
        parentObj.GetComponentInChildren<TweenPosTool>().StartTween(true);

        // The object is looked up at click time and captured by the lambda, so the delayed call
        // destroys the object found at that moment.
        GameObject systemSetUI = GameObject.Find("Camera/SystemSetUI").gameObject;
        StartCoroutine(DelayTime(0.3f, () =>
        {
            Destroy(systemSetUI);
        }));
    }

    /// <summary>
    /// Runs any parameterless callback after the given wait. It runs as this component's coroutine,
    /// so deactivating or destroying this object first stops it.
    /// </summary>
    IEnumerator DelayTime(float time, DeleMothod m)
    {
        yield return new WaitForSeconds(time);
        m();
    }
}
