/*
 * Shows a tip button when its menu state and parameter match GameStat, or when its tip state does.
 * The tip stops showing once it is clicked or once its timer runs down.
 */
using UnityEngine;

[System.Serializable]
public  class UniTip : MonoBehaviour{

public	GUIStyle  		TipGUI;
public	float 			TipWidth;
public 	float 			TipHigh;

private float			UsingHigh;
public	float 			InsertTipWidth;
public 	float 			InsertTipHigh;
public 	int 			ShowIfMenState;
public	int				ShowIfAPState;
public	int				ShowIfTipState;
public 	string 			TipText 			= "";

private	bool 			TipShown;
private	float			TipTimer			= 5.0f;

private	Rect 			TipRect;

	 void Start(){
	TipShown	= false;
	// Start sets the timer to 3, which replaces the field's initial 5.
	TipTimer	= 3;
				}	

	 void Update(){
		// Portrait layout makes the tip four times taller. The rectangle height is scaled by
		// screen width, not height, while the font is scaled by screen height.
		if(UMStats.Portrait == true ) UsingHigh = 4 * TipHigh; else UsingHigh = TipHigh;
		
		TipRect = new Rect(Screen.width * InsertTipWidth,Screen.height * InsertTipHigh,Screen.width * TipWidth,Screen.width * UsingHigh);
		
		TipGUI.fontSize = (int)(Screen.height * (TipHigh / 2));
				}

	 void OnGUI()
		{	
		// The timer counts down only while the tip is on screen, once a frame at the repaint
		// event: 3 units at 0.3 per second is about 10 seconds.
		if(TipShown == false && TipTimer > 0)
			{
			if(GameStat.MenState == ShowIfMenState && ShowIfAPState == GameStat.AdditionalParameter && ShowIfTipState == 0 )
				{
				if(GUI.Button(TipRect, TipText, TipGUI))
					TipShown = true;
				if(Event.current.type == EventType.Repaint)TipTimer-= 0.3f * Time.deltaTime;
				}
			if(ShowIfTipState != 0 && ShowIfTipState == GameStat.TipState)
				{
				if(GUI.Button(TipRect, TipText, TipGUI))
					TipShown = true;
				if(Event.current.type == EventType.Repaint)TipTimer-= 0.3f * Time.deltaTime;
				}
			}
					}
}
