/*
 * Runs a battle-selection panel: each frame the label shows a name chosen from the collider
 * script's colliderName, clicks record a Battle.Type, and the return button switches back to the
 * login panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleControll : MonoBehaviour {
	
	public ColliderDotControll ColliderDotScript;
	
	public UILabel lable;
	
	public GameObject loginPanel;
	
	public GameObject passPanel;

	private GameObject my;
	
	public Battle.Type battleType;
	
	private static Dictionary <string,int> gr;
	private static Dictionary <string,int> gs;
	private string bName;
	// Use this for initialization
	void Start () {
		my = this.gameObject;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		lable.text = BattleName();
		
	}
	
	public void OnClick()
	{
		// Cases match the button's ToString text; for example, object Item0 gives "Item0
		// (UIButton)", so renaming button objects breaks them.
		string name = UIButton.current.ToString();
		switch(name)
		{
		   case "Item0 (UIButton)":
			battleType = Battle.Type.BATTLE_ONE;
			// Only the first item leaves this panel for the pass panel.
			this.gameObject.SetActive(false);
				passPanel.SetActive(true);
			break;
			
			case "Item1 (UIButton)":
				battleType = Battle.Type.BATTLE_TWO;
			break;
			
			case "Item2 (UIButton)":
				battleType = Battle.Type.BATTLE_THREE;
			break;
			
			case "Item3 (UIButton)":
				battleType = Battle.Type.BATTLE_FOUR;
			break;
		}
		
	}
	
	/// <summary>
	/// An unmatched colliderName keeps the previous bName, which is null before any match.
	/// </summary>
	private string BattleName()
	{
		
	    switch(ColliderDotScript.colliderName)
		{
			case "Item0":
			bName = "girl0";
			break;
			
			case "Item1":
			bName = "girl1";
			break;
			
			case "Item2":
			bName = "girl2";
			break;
			
			case "Item3":
			bName = "girl3";
			break;
		}
		
		return bName;
		
	}
	
	
	public void Return_Btn_OnClick()
	{
		loginPanel.SetActive(true);
		my.SetActive(false);
	}
	
		
}
