/*
 * Draws an IMGUI button sized in fractions of the screen and shown according to GameStat.MenState.
 * The button slides in from an edge and acts on click by its Mode, for example by setting menu
 * state, opening a link, loading a scene or quitting. Update rebuilds the rectangle every frame
 * and refreshes the label and font size every sixth frame. OnGUI decides visibility, and
 * HandleButton moves the button, draws it and handles the click.
 */
using UnityEngine;

[System.Serializable]
public  class UniButton : MonoBehaviour{
public 	int 			GUILevel =2;

public	float 			ButtonWidth;
public	float 			ButtonHigh;
public	GUIStyle  		ButtonStyle;
private Rect 			ButtonRect;
private	float			XRect;
public	string 			ButtonName = "";
public	string 			ButtonNameLang_1 = "";
private string 			ButtionShow = "";
public	float 			InsertButtonWidth;
public 	float 			InsertButtonHigh;
public 	int 			AppearIfMenuStatus;
public 	int 			MenuStatusIfPressed;
public 	int				ConvStatusIfPressed 	= -1;
public  int 			AdditionalParameter;
public  string			HTTPOrScene 			= "";
public 	bool			DoNotDisappearIfMore;
public 	bool 			DoNotDisappearIfLess;
public 	Md 				Mode;
public 	AMd 			AppiarFrom;
public  float			TextSize 				= 0.9f;
public 	bool 			HighInsteadWidth;
public 	bool 			WidthInsteadHigh;
private	float 			XRectStart;
private int 			TimerOPT				=5;
public	Texture2D[]		LocalizedPic				= new Texture2D[2];
public string[]			LocalizedLink				= new string[2];
public 	GameObject 		ObjectToSend;

	 void Start(){	
		// Right starts at x 1, just past the right edge, and Left starts at minus the width, just
		// past the left edge; NotMoving starts at its final place.
		if(AppiarFrom == AMd.Right)			XRectStart = 1;
		if(AppiarFrom == AMd.Left)			XRectStart = 0 - ButtonWidth;
		if(AppiarFrom == AMd.NotMoving)		XRectStart = InsertButtonWidth;
	XRect = XRectStart;
				}

	 void Update(){
		if(!HighInsteadWidth && !WidthInsteadHigh)ButtonRect = new Rect(Screen.width * XRect,Screen.height * InsertButtonHigh,Screen.width * ButtonWidth,Screen.height * ButtonHigh);
		// HighInsteadWidth scales the width by screen height and WidthInsteadHigh scales the
		// height by screen width, so the button can keep its shape on any aspect ratio.
		if(HighInsteadWidth == true)ButtonRect = new Rect(Screen.width * XRect,Screen.height * InsertButtonHigh,Screen.height * ButtonWidth,Screen.height * ButtonHigh);
		if(WidthInsteadHigh == true)ButtonRect = new Rect(Screen.width * XRect,Screen.height * InsertButtonHigh,Screen.width * ButtonWidth,Screen.width * ButtonHigh);
		
		if(TimerOPT !=0)TimerOPT --;else{
		TimerOPT =5;
		
		if(GameStat.Lang == 0)ButtionShow = ButtonName;
		if(GameStat.Lang == 1)ButtionShow = ButtonNameLang_1;
		// Font size follows button height: a 1080-pixel screen with ButtonHigh 0.1 and TextSize
		// 0.9 gives 97.2, truncated to 97.
		ButtonStyle.fontSize = (int)(Screen.height * (ButtonHigh * TextSize));}
				}

	 void OnGUI(){
		// Lower GUI.depth values are drawn on top of higher ones.
		GUI.depth = GUILevel;
		// With no flags the button shows only at its exact menu state. The flags widen this to
		// states above or below, and both together show it always. Hiding resets x so the button
		// slides in again next time.
		if(!DoNotDisappearIfMore && !DoNotDisappearIfLess )
			{
			if (GameStat.MenState == AppearIfMenuStatus ) 		{HandleButton();}
			else 												{XRect = XRectStart;}
			}
		if(DoNotDisappearIfMore == true && !DoNotDisappearIfLess )
			{
			if (GameStat.MenState >= AppearIfMenuStatus ) 		{HandleButton();}
			else 												{XRect = XRectStart;}
			}
		if(DoNotDisappearIfLess == true && !DoNotDisappearIfMore )
			{
			if (GameStat.MenState <= AppearIfMenuStatus ) 		{HandleButton();}
			else 												{XRect = XRectStart;}
			}
	if(DoNotDisappearIfLess == true && DoNotDisappearIfMore == true)	{HandleButton();}
					}

 public virtual void ShowVal(string lang1, string lang2){
	ButtonName = lang1;
	ButtonNameLang_1 = lang2;
						}

 public virtual void ShowVal(string lang){
	ButtonName = lang;
	ButtonNameLang_1 = lang;
						}
						
 public virtual 	void ShowVal(int lang1,int lang2){
	ButtonName 		= ""+lang1;
	ButtonNameLang_1= ""+lang2;
						}
 public virtual 	void HandleButton(){
	// Each OnGUI call moves x a fixed fraction toward InsertButtonWidth: with fixedDeltaTime 0.02,
	// each call covers 2% of the remaining gap, so the button slows as it arrives.
	if(AppiarFrom != AMd.NotMoving)		XRect = Mathf.Lerp(XRect, InsertButtonWidth,1 * Time.fixedDeltaTime);	
		if(GUI.Button(ButtonRect,ButtionShow,ButtonStyle)){
			if(Mode == Md.Button)
				{
				GameStat.MenState = MenuStatusIfPressed;
				if(ConvStatusIfPressed != -1)GameStat.ConvState = ConvStatusIfPressed;
				if(AdditionalParameter != 0)GameStat.AdditionalParameter = AdditionalParameter;
				}
			if(Mode == Md.Link)			Application.OpenURL(HTTPOrScene);
			if(Mode == Md.LocalizedLink)Application.OpenURL(LocalizedLink[GameStat.Lang]);
			if(Mode == Md.NewGame)		GameStat.NewGame(AdditionalParameter);
			if(Mode == Md.LoadScene)	UnityEngine.SceneManagement.SceneManager.LoadScene(HTTPOrScene);
			if(Mode == Md.SendMessage)	ObjectToSend.SendMessage(HTTPOrScene);
			if(Mode == Md.QuitApp)		Application.Quit();
													}
		
		if(LocalizedPic[GameStat.Lang] != null)
			{
			GUI.DrawTexture(ButtonRect, LocalizedPic[GameStat.Lang]);
			}
			
		if(Mode == Md.Score)
			{
			// The new score reaches the screen only at the next label refresh in Update.
			ButtonName=""+CoinsHandler.CurScore;
			ButtonNameLang_1=""+CoinsHandler.CurScore;
			}
						}
}
