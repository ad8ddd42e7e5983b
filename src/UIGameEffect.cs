/*
 * Spawns the score effect prefab under this object and starts it, using the vertical gap from
 * score_Start up to limit as its travel distance.
 */
using UnityEngine;

public class UIGameEffect : MonoBehaviour {

	/// 限制线
	public GameObject limit;
	/// <summary>  
	/// 记分牌最低点
	/// </summary>
	public GameObject score_Start;

	

	private GameObject effectTarget;
	private float distance;


	// Use this for initialization
	void Start () {
		effectTarget = Resources.Load("Effect/efc_33_ui_jiesuan") as GameObject;
     
	}

    /// <summary>
    /// 开始执行加分动画
    /// </summary>
    public void StartEffect()
	{
		 
     
        if (effectTarget != null)
        {
        
            // The instance is parented even when limit or score_Start is missing. In that case
            // init is not called, so the SumEffect's timed blast and removal never start.
            GameObject Effect = Instantiate(effectTarget);
            Effect.transform.parent = transform;
       
            if (limit != null && score_Start != null)
            {
                SumEffect effects = Effect.GetComponent<SumEffect>();
                // The distance is positive when limit sits above score_Start; e.g. 400 minus -200
                // gives 600.
                effects.distance = limit.transform.position.y - score_Start.transform.position.y;
           
                effects.init();
            }
        }
      

	}

    void OnGUI()
    {
    }
}
