/*
 * Drives one prop slot in the UI. The slot shows the prop's icon and count, or a question mark
 * when none is owned. It can draw a selection effect in GameScene and a purchase effect after
 * buying. Using a prop reads the owned count from PlayerInfo. With nothing owned, it slides in the
 * in-game buy window and pauses the game. Otherwise it refreshes the slot and plays a sound.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PropItemInfo : MonoBehaviour {

	public UISprite  PropIcon;
	public UILabel PropNum;
	public UISprite Open;

	/// <summary>
	/// This is the count shown by UpdatePropUI. UseProp reads the current stock into its own local
	/// variable.
	/// </summary>
	private int mPropNum;  
	
	   // 道具信息
	[HideInInspector]
	[SerializeField]
	public ModelProp mProp;

	 //赋予效果
	 private GameObject effect = null;
	
	void Start (){}

	static TweenPosTool.FinishDelegate ha;

	//设置道具类型
	public void SetPropInfo(ModelProp mProp ,int mCount,bool updateUI) {
		this.mProp =mProp;
		this.mPropNum=mCount;
		if (updateUI) {
			// A count above zero shows the count label and hides the question mark. Zero or less
			// shows the question mark.
			UpdatePropUI(mPropNum>0);
		}
	
	}

	//道具选中特效
	public void SetEffect()
	{

		// The effect is shown only in GameScene and only once a prop has been assigned. It is
		// created once and then only moved to follow the slot.
		if(!Application.loadedLevelName.Equals("GameScene") || mProp == null){
		return ;
		}

		if(effect == null)
		{
		  
		effect = NorberoEngine.Singleton<UIEffectManger>.Instance.SetEffectAnchor(gameObject, "Effect/efc_12_ui_mubiaoguan").gameObject;
	
		effect.transform.position = transform.position;
		}
		else
		{
		  if(effect.transform.position != transform.position)
		 effect.transform.position = transform.position;
		}

	}
	
	
	
	//更新道具界面
	//open true 隐藏问号 false 显示问号
	public void UpdatePropUI(bool open){
	  //问号按钮
	  Open.enabled = !open;
		PropNum.transform.parent.gameObject.SetActive(open);		
			
			PropIcon.spriteName = mProp.Icon;
			// This restores the scale that OnDisable sets to zero.
			transform.localScale=Vector3.one;
   
		if(!open)
		{
		  // Outside GameScene, an empty slot's sprite is reset to white.
		  if(!Application.loadedLevelName.Equals("GameScene"))
		  {
			GetComponent<UISprite>().color = Color.white;
		    }

		}
		else
		{
		PropNum.text = mPropNum.ToString() ;  
		
		}
		
	}
	
	
	
	
	
	  /// <summary>
	/// 提示购买
	/// </summary>
	public void PromptPurchasing(){
		
		// Effects are cleared before the hall buy window slides in. BuyProp.Show receives this
		// slot.
		NorberoEngine.Singleton<UIEffectManger>.Instance.ClearEffect();
		
		UIGameHallInterface _inf = UIGameHallInterface.instance;
		
		TweenToolManager.Get<TweenPosTool>(_inf.BuyPropsWindow.gameObject).StartTween(false);
		
		_inf.BuyPropsWindow.GetComponentInChildren<BuyProp>().Show(this);

      
	}
	
	//使用道具
	public void UseProp(){
		#region
		PlayerInfo playerInfo =PlayerInfo.GetInstence();
		
		IDictionary<int,int> dictionay= playerInfo.GetPlayerItems();
		
		int mPropNum=0;
		
		// A missing dictionary or key counts as zero owned.
		if(dictionay!=null && dictionay .ContainsKey(mProp .ID))
		{
			mPropNum=dictionay[mProp .ID];
		}
		
		if(mPropNum<=0)
		{
			
		      UIGameInInterface _Inf = UIGameInInterface.GetInstance();
		
		      TweenToolManager.Get<TweenPosTool>(_Inf.BuyPropsWindow.gameObject).StartTween(false);
		
		      _Inf.BuyPropsWindow.GetComponentInChildren<BuyProp>().Show(this);
			
			// OnFinish is assigned, replacing any earlier handler. Once the slide-in finishes,
			// Time.timeScale 0 pauses the game.
			_Inf.BuyPropsWindow.GetComponent<TweenPosTool>().OnFinish = delegate {
			   Time.timeScale = 0;
			};
			
			return;
		}
		
		if(dictionay==null || !dictionay.ContainsKey(mProp .ID))
		{
			mPropNum=0;
		}
		else
		{
			mPropNum=dictionay[mProp .ID];
		}
		
		// The fresh count is passed with updateUI true, so the label and question mark match the
		// stock.
		SetPropInfo(mProp ,mPropNum ,true);

        NorberoEngine.Singleton<PlaySoundManager>.Instance.PlaySound(this.gameObject, 30);
		#endregion
	}
	
	void OnDisable(){
		
		// A scale of zero hides the slot while it is disabled. UpdatePropUI sets it back to one.
		transform.localScale = Vector3.zero;
	}

    //购买成功后的 UI 特效
	public void BuySuccess(){
		
		// Unlike SetEffect, the returned effect is not stored in the effect field.
		NorberoEngine.Singleton<UIEffectManger>.Instance.SetEffectAnchor(gameObject, "Effect/efc_18_ui_goumaidaoju");
	}

}
