/*
 * Static helpers that spawn the MessageBox prefab with no parent and configure it. Show and
 * ShowFaceBookConnect share one box held in self: it is created and animated in only when self is
 * null, which includes after its GameObject is destroyed, and is otherwise reinitialized in place.
 * The logout and purchase helpers always create a fresh box that self does not track.
 */
using UnityEngine;
using NorberoEngine;
public class MessageBox {

    public static MessageBoxCtl self;


    public static void Show(string Title, string Text, bool BtnClose, string TextBtn,  BtnYesCallback yesEvent)
    {
		if(self==null)
		{
        GameObject obj = NGUITools.AddChild(null, Resources.Load("Prefabs/GameHall/MessageBox") as GameObject);
        self = obj.GetComponent<MessageBoxCtl>();
		self.AnimtionShow();
		}
        self.Init(Title, Text, BtnClose, TextBtn,yesEvent);
    }


    public static void ShowHighScore(GameObject obj)
    {
      // Adds the HighscoreUI prefab under obj, raised to local y 108.
      GameObject HighScoreUI=  NGUITools.AddChild(obj,Resources.Load("Prefabs/GameHall/HighscoreUI") as GameObject);
        HighScoreUI.transform.localPosition = new Vector3(0, 108, 0);
    }

    public delegate void BtnNoCallBack();
    public delegate void BtnYesCallback();

    public static void ShowFaceBookConnect(string title, string text, bool loading,string TimeoutTitle,string TimeoutText)
    {
		if(self==null)
		{
        GameObject obj = NGUITools.AddChild(null, Resources.Load("Prefabs/GameHall/MessageBox") as GameObject);
        self = obj.GetComponent<MessageBoxCtl>();
		self.AnimtionShow ();
		}
        // A loading box shows no buttons; when MessageBoxCtl's 10 second timeout fires, the same
        // box switches to TimeoutTitle and TimeoutText with a cancel button.
        if (loading)
        {
            self.Init(title, text,
                () =>
                {
                    self.Init(TimeoutTitle, TimeoutText);
                });
            return;
        }
        self.Init(title, text);
    }
		
	public static void ShowMessageFaceBookLogout(BtnYesCallback callback )
    {
        GameObject obj = NGUITools.AddChild(null, Resources.Load("Prefabs/GameHall/MessageBox") as GameObject);
		obj.transform.localPosition=new Vector3(0,0,0);
			obj.GetComponent<MessageBoxCtl>().Init("logout", "do you want to logout?",true,"logout!", 
            callback);
			MessageBoxCtl.AnimtionShow(obj.GetComponent<MessageBoxCtl>().TweenPosTarget);
    }

    public static void ShowMessageBuySucsess( MessageBox.BtnYesCallback callback)
    {
        GameObject obj = NGUITools.AddChild(null, Resources.Load("Prefabs/GameHall/MessageBox") as GameObject);
        obj.transform.localPosition = new Vector3(0, 0, 0);

		// Title, text and button label come from WordTool entries 309, 310 and 311.
		obj.GetComponent<MessageBoxCtl>().Init(Singleton<WordTool>.Instance.GetWord(309),
		                                                      Singleton<WordTool>.Instance.GetWord(310),
		                                                      false, 
		                                                      Singleton<WordTool>.Instance.GetWord(311), 
		                                                      callback);
        MessageBoxCtl.AnimtionShow(obj.GetComponent<MessageBoxCtl>().TweenPosTarget);
    }
}
