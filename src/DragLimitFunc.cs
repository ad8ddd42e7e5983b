/*
 * Disables the UILimitDrag under the main camera while this object is enabled and re-enables it
 * when disabled; in the scene GameScene both steps are skipped.
 */
using UnityEngine;
public class DragLimitFunc : MonoBehaviour {
	UILimitDrag limit;
	// Use this for initialization
	void Awake () {

	limit=Camera.main.transform.GetComponentInChildren<UILimitDrag>();
	
	}
	void OnEnable()
	{
		if(Application.loadedLevelName=="GameScene")
		{
			return;
		}
		if(limit==null)
		{
			limit=Camera.main.transform.GetComponentInChildren<UILimitDrag>();
		}
		limit.enabled=false;
	}
	void OnDisable()
	{
		if(Application.loadedLevelName=="GameScene")
		{
			return;
		}
		if(limit==null)
		{
			limit=Camera.main.transform.GetComponentInChildren<UILimitDrag>();
		}
		limit.enabled=true;
	}
}
