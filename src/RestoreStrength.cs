/*
 * Drives the energy-restore panel. Each frame it shows current/max energy, a countdown taken from
 * GameHallAgain.GameScencePower in GameScene or from the StrengIcon label elsewhere, and the
 * labels of three bottle buttons and a refill button. The +1, +5 and +30 handlers buy a bottle
 * with gold when none is owned, and otherwise use one to add energy; GoldBuyStrength refills to
 * Power.MaxPower at 6 gold per point. Prices are read once in Start. Closing hides the panel and
 * resets ShopButton.ShopMark and LevelDialogManager.PowerSign, and the Android back key closes it
 * while it is enabled.
 */
using UnityEngine;
using NorberoEngine;

public class RestoreStrength : MonoBehaviour
{
	private static RestoreStrength instance;	
	private ModelShopItem mBottle;
	private int littlePrice;		
	private int middlePrice;		
	private int bigPrice;	
	private PlayerInfo PlayerMessage = PlayerInfo.GetInstence();
	public   UILabel RestoreStrengthTime;
	public   UILabel StrengthValue;
	public   UILabel BuyStrength;
	private  StrengIcon strengicon;
	public UISprite GoldIcon;
	/// <summary>
	/// All three statics receive the same 0 or 1 each second from RandomGoldSprite.
	/// </summary>
	public  static int RandomSprite=0;
	public  static int RandomSpriteT=0;
	public  static int RandomSpriteF=0;
	private UIEffectAnchor effect;
	public  GameObject Fuzz1;
	public  GameObject Fuzz2;
	
	/// <summary>
	/// Lazily finds the scene instance; stays null while none exists.
	/// </summary>
	public static RestoreStrength Instance
	{
		get
		{
			if(instance == null)
			{
				instance = FindObjectOfType<RestoreStrength>();
			}
			return instance;	
		}
	}
	

	void Start()
	{
		

		// playerMgr must be set here before Update calls HaveProp or any bottle handler runs,
		// since they all read it.
		playerMgr = Singleton<PlayerPropMgr>.Instance;
		
		InitBottlePrice();
		
		// Outside GameScene the countdown is copied from this StrengIcon's label, so one must
		// exist under the main camera.
		strengicon = Camera.main.transform.GetComponentInChildren<StrengIcon>();
		
		// Rerolls once per second, starting immediately.
		InvokeRepeating("RandomGoldSprite",0.0f,1.0f);
	}
	
	void RandomGoldSprite()
	{
		
		// Random.Range with int bounds excludes the upper bound, so the result is only 0 or 1.
		int RandomData=UnityEngine.Random.Range(0,2);
		RestoreStrength.RandomSprite=RandomData;
		RestoreStrength.RandomSpriteT=RandomData;
		RestoreStrength.RandomSpriteF=RandomData;
		
	}
	void Update()
	{
		
		// While free energy is active the value shows infinity and the free timer, and the rest of
		// Update is skipped.
		if(PowerFree.instance.GetFreeNum > 0)
		{
			StrengthValue.text = "∞";
			StrengthValue.fontSize = 100;
			RestoreStrengthTime.text = PowerFree.instance.TimeLabel;
			return;
		}	
		else
		{
			StrengthValue.text = PowerValue();
			if(Application.loadedLevelName == "GameScene")
			{
				RestoreStrengthTime.text = GameHallAgain.GameScencePower;
				// GameScencePower looks like "02:29" plus a suffix; keeping the first five
				// characters leaves only minutes and seconds.
				if(RestoreStrengthTime.text.Length>5)
				{
					
					RestoreStrengthTime.text=GameHallAgain.GameScencePower.Substring(0,5);
					
					
				}
			}
			else
			{
				RestoreStrengthTime.text = strengicon.StrengthTime.text;
				// Only an eight-character label is cut to its first five characters; other lengths
				// are shown whole.
				if(RestoreStrengthTime.text.Length==8)
				{
					RestoreStrengthTime.text=RestoreStrengthTime.text.Substring(0,5);
				}
			}
			
			// At full energy the refill button shows the start text and hides the gold icon;
			// otherwise it shows the refill cost.
			if(PlayerMessage.GetPower() >= Power.MaxPower)
			{
				BuyStrength.text = "开始游戏";
				GoldIcon.gameObject.SetActive(false);
			}
			else
			{
				GoldIcon.gameObject.SetActive(true);
				StreingthNeedGold();
			}	
			
			HaveProp(); 
		}
		// When a level is waiting for energy (PowerSign 1) and the player now has its LevelPower,
		// this overrides the labels set above so the button starts the game, or continues it in
		// GameScene.
		if(PlayerMessage.GetPower() >= LevelDialogManager.LevelPower && LevelDialogManager.PowerSign == 1)
		{
			BuyStrength.text = "开始游戏";
			StrengthValue.text = PowerValue();
			if(Application.loadedLevelName == "GameScene")
			{
				BuyStrength.text = "继续游戏";
				RestoreStrengthTime.text = GameHallAgain.GameScencePower;
				if(RestoreStrengthTime.text.Length>5)
				{
						RestoreStrengthTime.text=GameHallAgain.GameScencePower.Substring(0,5);	
				}
			}
			else
			{
				RestoreStrengthTime.text = strengicon.StrengthTime.text;
				if(RestoreStrengthTime.text.Length==8)
					RestoreStrengthTime.text=RestoreStrengthTime.text.Substring(0,5);
				
			}
			GoldIcon.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Indices 0 to 2 are the button texts of the +1, +5 and +30 bottles; 3 to 5 show how many of
	/// each are owned.
	/// </summary>
	public UILabel[] PropLabel = new UILabel[6];
	/// <summary>
	/// Tap handler of the +1 bottle: with none owned it spends littlePrice gold on shop item 14,
	/// otherwise it uses one bottle for 1 energy unless energy is already full.
	/// </summary>
	public void PropLittle()
	{
		
		
		
		int t_propCount = this.playerMgr.GetPropTypeCount(
													PlayerPropMgr.EItemType.PHYSICAL,
													PlayerPropMgr.EPropType.GAME,
													1);
		
		if(t_propCount <= 0)
		{
			int mGold = NorberoEngine.Singleton<PlayerPropMgr>.Instance.Gold;
			NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayPanelActiveSound();
			// Gold equal to the price is enough; below it, both scene branches open the lack-gold
			// panel, GameScene only adding one more sound.
			if(mGold < littlePrice)
			{
				NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayPanelActiveSound();
				NorberoEngine.Singleton<UIEffectManger>.Instance.ClearEffect();
				if(Application.loadedLevelName=="GameScene")
				{
					NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayPanelActiveSound();
					GameHallSceneCtrl.Instance.OpenLackGold();
				}
				else	
				{
					GameHallSceneCtrl.Instance.OpenLackGold();
				}
				return;
			}
			NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayButtonSound();
			// Gold is read, reduced and written back through PlayerPropMgr.Gold: 100 gold at price
			// 30 leaves 70.
			mGold -= littlePrice;
			
			NorberoEngine.Singleton<PlayerPropMgr>.Instance.Gold = mGold;
			
			// Buying adds one of shop item 14, the item whose cost set littlePrice; a later tap
			// takes the use branch once the count queried with 1 is positive.
			this.playerMgr.AddPropItem(14, 1, PlayerPropMgr.EPropType.GAME);
			NorberoEngine.Singleton<UIEffectManger>.Instance.ClearEffect();
		}
		else
		{
			PlayerInfo mInfo = PlayerInfo.GetInstence();
			int propCount = this.playerMgr.GetPropTypeCount(
														PlayerPropMgr.EItemType.PHYSICAL,
														PlayerPropMgr.EPropType.GAME,
														1);
			if(propCount < 1)
			{
				return;
			}
			
			int power = PlayerInfo.GetInstence().GetPower();
			// At full energy no bottle is consumed and the full-energy tip is shown instead.
			if(power >= Power.MaxPower)
			{
				NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayTipSound();
				GameHallSceneCtrl.Instance.LoadStrengFull();
				return;
			}
			
			
			mInfo.AddPlayerPower(1);
			// UseProp is given the same value (1, 5 or 30 in the three handlers) that is used to
			// count that bottle.
			this.playerMgr.UseProp(PlayerPropMgr.EItemType.PHYSICAL,
		  	                  	 1,
			                  	 PlayerPropMgr.EPropType.GAME);
		}
	}
	
	/// <summary>
	/// Same flow as PropLittle for the +5 bottle: shop item 4 at middlePrice, adding 5 energy per
	/// use.
	/// </summary>
	public void PropMiddle()
	{
		if(playerMgr.GetPropTypeCount(
													PlayerPropMgr.EItemType.PHYSICAL,
													PlayerPropMgr.EPropType.GAME,
													5) <= 0)
		{
			NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayPanelActiveSound();
			int mGold = NorberoEngine.Singleton<PlayerPropMgr>.Instance.Gold;
			if(mGold < middlePrice)
			{
				NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayPanelActiveSound();
				NorberoEngine.Singleton<UIEffectManger>.Instance.ClearEffect();
				if(Application.loadedLevelName=="GameScene")
				{
					NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayPanelActiveSound();
					GameHallSceneCtrl.Instance.OpenLackGold();
					return;
				}
				GameHallSceneCtrl.Instance.OpenLackGold();
				return;
			}
			NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayButtonSound();
			mGold -= middlePrice;
			NorberoEngine.Singleton<PlayerPropMgr>.Instance.Gold = mGold;
			
			this.playerMgr.AddPropItem(4, 1, PlayerPropMgr.EPropType.GAME);
			NorberoEngine.Singleton<UIEffectManger>.Instance.ClearEffect();
		}
		else
		{
			PlayerInfo mInfo = PlayerInfo.GetInstence();
			int propCount = this.playerMgr.GetPropTypeCount(
												PlayerPropMgr.EItemType.PHYSICAL,
												PlayerPropMgr.EPropType.GAME,
												5);
			if(propCount < 1)
			{
				return;
			}
			
			int power = mInfo.GetPower();
			if(power >= Power.MaxPower)
			{
				NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayTipSound();
				GameHallSceneCtrl.Instance.LoadStrengFull();
				return;
			}
			
			mInfo.AddPlayerPower(5);
			
			playerMgr.UseProp(PlayerPropMgr.EItemType.PHYSICAL,
		  	                  	 5,
			                  	 PlayerPropMgr.EPropType.GAME);
		}
	}
	
	/// <summary>
	/// Same flow for the +30 bottle: shop item 5 at bigPrice, adding 30 energy; its not-enough-gold
	/// path does not clear UI effects.
	/// </summary>
	public void PropLow()
	{
		if(playerMgr.GetPropTypeCount(
													PlayerPropMgr.EItemType.PHYSICAL,
													PlayerPropMgr.EPropType.GAME,
													30) <= 0)
		{
			int mGold = NorberoEngine.Singleton<PlayerPropMgr>.Instance.Gold;
			NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayPanelActiveSound();
			if(mGold < bigPrice)
			{
				NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayPanelActiveSound();
				if(Application.loadedLevelName=="GameScene")
				{
					NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayPanelActiveSound();
					GameHallSceneCtrl.Instance.OpenLackGold();
				}
				else	GameHallSceneCtrl.Instance.OpenLackGold();
				return;
			}
			NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayButtonSound();
			
			mGold -= bigPrice;
			NorberoEngine.Singleton<PlayerPropMgr>.Instance.Gold = mGold;
			
			this.playerMgr.AddPropItem(5, 1, PlayerPropMgr.EPropType.GAME);
			NorberoEngine.Singleton<UIEffectManger>.Instance.ClearEffect();
		}
		else
		{
			PlayerInfo mInfo = PlayerInfo.GetInstence();
			int propCount = this.playerMgr.GetPropTypeCount(
													PlayerPropMgr.EItemType.PHYSICAL,
													PlayerPropMgr.EPropType.GAME,
													30);
			if(propCount < 1)
			{
				return;
			}
					
			int power = mInfo.GetPower();
			if(power >= Power.MaxPower)
			{
				NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayTipSound();
				GameHallSceneCtrl.Instance.LoadStrengFull();
				return;
			}
			
			mInfo.AddPlayerPower(30);
			
			playerMgr.UseProp(PlayerPropMgr.EItemType.PHYSICAL,
		  	                  	 30,
			                  	 PlayerPropMgr.EPropType.GAME);
		}		
	}
	
	/// <summary>
	/// Icons of the three bottle buttons, switched by HaveProp between a use sprite and a buy
	/// sprite.
	/// </summary>
	public   UISprite[] Gold = new UISprite[3];	
	
	/// <summary>
	/// Runs every frame from Update: each bottle button reads "use +N" when any are owned, or "buy"
	/// with the cost of shop item 14, 4 or 5; friendBg is hidden only when +1 bottles are owned.
	/// </summary>
	public void HaveProp()
	{
		PlayerPropMgr mPCprop = NorberoEngine.Singleton<PlayerPropMgr>.Instance;  
		
		if(mPCprop.GetPropTypeCount(PlayerPropMgr.EItemType.PHYSICAL,1) > 0)
		{
			Gold[0].gameObject.SetActive(true);
			friendBg.SetActive(false);
			Gold[0].GetComponent<UISprite>().spriteName = "gmtl_icon_02";
			this.PropLabel[0].text = "使用+1";
			PropLabel[3].text =this.playerMgr.GetPropTypeCount(
													PlayerPropMgr.EItemType.PHYSICAL,
													PlayerPropMgr.EPropType.GAME,
													1).ToString();
		}
		else
		{
			Gold[0].gameObject.SetActive(true);
			Gold[0].GetComponent<UISprite>().spriteName = "djdzgm_icon_01";
			ModelShopItem mItem = NorberoEngine.Singleton<DataManager>.Instance.GetModel<ModelShopItem>(ModelType.SHOPITEM,14);	
			this.PropLabel[0].text = "购买-"+mItem.Cost;
			PropLabel[3].text =this.playerMgr.GetPropTypeCount(
													PlayerPropMgr.EItemType.PHYSICAL,
													PlayerPropMgr.EPropType.GAME,
													1).ToString();
		}
		
		if(mPCprop.GetPropTypeCount(PlayerPropMgr.EItemType.PHYSICAL,5) > 0)
		{
			Gold[1].gameObject.SetActive(true);
			Gold[1].GetComponent<UISprite>().spriteName = "gmtl_icon_02";
			this.PropLabel[1].text = "使用+5";
			PropLabel[4].text =this.playerMgr.GetPropTypeCount(
													PlayerPropMgr.EItemType.PHYSICAL,
													PlayerPropMgr.EPropType.GAME,
													5).ToString();
		}
		else
		{
			Gold[1].gameObject.SetActive(true);
			Gold[1].GetComponent<UISprite>().spriteName = "djdzgm_icon_01";
			ModelShopItem mItem = NorberoEngine.Singleton<DataManager>.Instance.GetModel<ModelShopItem>(ModelType.SHOPITEM,4);	
			this.PropLabel[1].text = "购买-"+mItem.Cost;
			PropLabel[4].text =this.playerMgr.GetPropTypeCount(
													PlayerPropMgr.EItemType.PHYSICAL,
													PlayerPropMgr.EPropType.GAME,
													5).ToString();
		}
		
		if(mPCprop.GetPropTypeCount(PlayerPropMgr.EItemType.PHYSICAL,30) > 0)
		{
			Gold[2].gameObject.SetActive(true);
			Gold[2].GetComponent<UISprite>().spriteName = "gmtl_icon_02";
			this.PropLabel[2].text = "使用+30";
			PropLabel[5].text =this.playerMgr.GetPropTypeCount(
													PlayerPropMgr.EItemType.PHYSICAL,
													PlayerPropMgr.EPropType.GAME,
													30).ToString();
		}
		else
		{
			Gold[2].gameObject.SetActive(true);
			Gold[2].GetComponent<UISprite>().spriteName = "djdzgm_icon_01";
			ModelShopItem mItem = NorberoEngine.Singleton<DataManager>.Instance.GetModel<ModelShopItem>(ModelType.SHOPITEM,5);	
			this.PropLabel[2].text = "购买-"+mItem.Cost;
			PropLabel[5].text =this.playerMgr.GetPropTypeCount(
													PlayerPropMgr.EItemType.PHYSICAL,
													PlayerPropMgr.EPropType.GAME,
													30).ToString();
		}
	}
	
	public void StreingthNeedGold()
	{
		// Six gold per missing point: with 5 points missing the button reads 30 followed by the
		// refill text.
		int NeedGold = (Power.MaxPower - PlayerMessage.GetPower()) * 6 ;
		
		this.BuyStrength.text = NeedGold.ToString() + "补满体力";
	}
	public GameObject friendBg;
	public void GoldBuyStrength()
	{
		// If energy already meets the waiting level's need or the maximum, the button acts as
		// start: it notifies FuzzyScript, clears PowerSign only in the level case, and closes the
		// panel.
		if((PlayerMessage.GetPower() >= LevelDialogManager.LevelPower && LevelDialogManager.PowerSign == 1) || PlayerMessage.GetPower() >= Power.MaxPower)
		{
			NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayTipSound();
			FuzzyScript.instance.PowerReady();
			if(PlayerMessage.GetPower() >= LevelDialogManager.LevelPower && LevelDialogManager.PowerSign == 1)
				LevelDialogManager.PowerSign = 0;
		Close_Btn_Strenth();
			return;
		}
		
		if(Power.MaxPower - PlayerMessage.GetPower() > 0)
		{
			int mGold = NorberoEngine.Singleton<PlayerPropMgr>.Instance.Gold;
			// Gold equal to the cost is enough, as for every other purchase here.
			if(mGold >= (Power.MaxPower - PlayerMessage.GetPower()) * 6)
			{
				NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayButtonSound();
				// Both the cost and the added amount are computed from energy before
				// AddPlayerPower runs, so they refer to the same missing points.
				mGold -= (Power.MaxPower - PlayerMessage.GetPower()) * 6;
				NorberoEngine.Singleton<PlayerPropMgr>.Instance.Gold = mGold;
				PlayerMessage.AddPlayerPower(Power.MaxPower - PlayerMessage.GetPower());
			}
			else
			{
				NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayPanelActiveSound();
				NorberoEngine.Singleton<UIEffectManger>.Instance.ClearEffect();
				if(Application.loadedLevelName=="GameScene")
				{
					NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayPanelActiveSound();
					GameHallSceneCtrl.Instance.OpenLackGold();
				}
				else	GameHallSceneCtrl.Instance.OpenLackGold();
			}
		}
	}
	
	/// <summary>
	/// Formats current/max with the maximum from system model 1's MAXPhysical rather than
	/// Power.MaxPower; negative energy is shown as 0, so -2 with maximum 30 reads 0/30.
	/// </summary>
	public string PowerValue()
	{
		ModelSystem mSystem = 
			NorberoEngine.Singleton<DataManager>.Instance.GetModel<ModelSystem>(ModelType.SYS,1);
            int MaxValue = mSystem.MAXPhysical;
		     int OldValueSrength = PlayerInfo.GetInstence().GetPower();
		    if(OldValueSrength<0)
		    {
		    	OldValueSrength=0;
		    }
		
		return OldValueSrength + "/" + MaxValue;
	}
	
	/// <summary>
	/// Also applies GameHallSceneCtrl.IsFuzz to the two Fuzz objects; prices are cached once, so
	/// the handlers use the shop costs as they were at Start.
	/// </summary>
	private void InitBottlePrice()
	{
		GameHallSceneCtrl.IsFuzz(Fuzz1,Fuzz2);
		mBottle = NorberoEngine.Singleton<DataManager>.Instance.GetModel<ModelShopItem>(ModelType.SHOPITEM,14);
		this.littlePrice = mBottle.Cost;
		
		mBottle = NorberoEngine.Singleton<DataManager>.Instance.GetModel<ModelShopItem>(ModelType.SHOPITEM,4);
		this.middlePrice = mBottle.Cost;
		
		mBottle = NorberoEngine.Singleton<DataManager>.Instance.GetModel<ModelShopItem>(ModelType.SHOPITEM,5);
		this.bigPrice = mBottle.Cost;
		
	}
	
    void OnEnable()
    {
         // While the panel is enabled the back key closes it; OnDisable sets the handler back to
         // null.
         AndroidBackKey.Instance.ClickBackKey
            = delegate{
				Close_Btn_Strenth();
				};
    }
    
    void OnDisable()
    {
        AndroidBackKey.Instance.ClickBackKey = null;
    }
	
	/// <summary>
	/// Close path shared by the back key and the start branch of GoldBuyStrength: besides hiding
	/// the panel, in GameScene it destroys the pause button clone and hides FuzzyScript's obj.
	/// </summary>
	public void Close_Btn_Strenth()
	{
		NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayPanelHideSound();
		ShopButton.ShopMark = 2;
		LevelDialogManager.PowerSign = 0;
		if(effect != null)
			effect.onEnd = null;
		NorberoEngine.Singleton<UIEffectManger>.Instance.ClearEffect();
		StyleStop(2);
		if(Application.loadedLevelName=="GameScene"&&GameObject.Find("ButPause(Clone)"))
			GameObject.Destroy(GameObject.Find("ButPause(Clone)").gameObject);
		if(Application.loadedLevelName=="GameScene"&&FuzzyScript.instance.obj)
			FuzzyScript.instance.obj.gameObject.SetActive(false);
	}

	/// <summary>
	/// Close button: in GameScene, when the panel was reached from the next-game or prop flow,
	/// switches the screen from GAMEHALL to LOADING and clears both flags.
	/// </summary>
	public void Close_Btn_Click()
	{
		NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayPanelHideSound();
		ShopButton.ShopMark = 2;
		LevelDialogManager.PowerSign = 0;
		if(effect != null)
			effect.onEnd = null;
		NorberoEngine.Singleton<UIEffectManger>.Instance.ClearEffect();
				if(Application.loadedLevelName=="GameScene")
		{
			if(GameButton.IsNextGame || Prop.IsOnclick)
			{
					ScreenManager.Instance.ChangeScreen(this, "GAMEHALL", "LOADING", null);
					GameButton.IsNextGame = false;
					Prop.IsOnclick = false;
			}	
		}
		
		if(Application.loadedLevelName=="GameScene"&&GameObject.Find("ButPause(Clone)")){
			GameObject.Destroy(GameObject.Find("ButPause(Clone)").gameObject);
		}
		StyleStop(2);
	}
	
	private void SelectEffect()
	{
		NorberoEngine.Singleton<UIEffectManger>.Instance.ClearEffect();
	}
	
	/// <summary>
	/// 1 only clears UI effects, 2 deactivates this panel, and other values do nothing.
	/// </summary>
	private void StyleStop(int order)
	{
		switch(order)
		{
		case 1:
			SelectEffect();
			break;
			
		case 2:
			this.gameObject.SetActive(false);
			break;	
		}
	}
	
    private PlayerPropMgr playerMgr;
}
