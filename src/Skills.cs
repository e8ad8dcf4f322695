/*
 * Draws a character button and, when pressed, a stats panel, using styles and textures read from
 * UMStats in Start. The button appears only with no conversation state, a running time scale and
 * the panel closed. ShowSk opens the panel, and Escape closes it and restores normal time through
 * TimeC.TimeSet(1). Nothing is drawn while GameStat.Showing is true.
 */
using UnityEngine;

[System.Serializable]
public class Skills : MonoBehaviour {
	
    [System.NonSerialized]public static GUIStyle LocalMen;
    /// <summary>
    /// Static, so ShowSk can open the panel from anywhere, and all instances share it.
    /// </summary>
    [System.NonSerialized]public static bool Shown;

	//GUI
	private Rect SkMenR;
	private Rect SkButtonR;
	private Texture2D CharacterButton;
	public Texture2D CharacterPortrait;
	private Texture2D Ramka;
	private Rect RamkaR;
	
	[System.NonSerialized]public static GUIStyle EmptyGUI;

	// Use this for initialization
	public virtual void  Start ()
	{
	LocalMen = UMStats.LLO;
	CharacterButton = UMStats.BPc;
	EmptyGUI = UMStats.EGUI;
	Ramka = UMStats.RTe;
	
	SkMenR = new Rect (Screen.width*0.1f,Screen.height*0.15f,Screen.width*0.8f,Screen.height*0.1f);
	SkButtonR = new Rect (Screen.width*0.01f,Screen.height*0.15f,Screen.width*0.1f,Screen.width*0.1f);
	RamkaR = new Rect (Screen.width*0.02f,Screen.height*0.1f,Screen.width*0.98f,Screen.height*0.9f);
	}

    /// <summary>
    /// Static, so the initial 10-frame delay after the class first loads applies once, not per
    /// instance. Clicks on the button are ignored until it reaches 0.
    /// </summary>
    [System.NonSerialized]public static int PressDelay = 10;
    
    // Update is called once per frame
	public virtual void  Update ()
	{
		    if(PressDelay > 0) PressDelay --;

		    if(Shown == true && Input.GetKeyDown(KeyCode.Escape))
		    {
		        Shown = false;
		        // Closing the panel sets the time scale back to 1.
		        TimeC.TimeSet(1);
		    }
	}
	
	public virtual void OnGUI()
	{
	 
	    if(GameStat.Showing == false)
	    {
	    // Time.timeScale != 0 hides the button while the game is paused.
	    if(GameStat.ConvState == 0 && Time.timeScale != 0 && !Shown)
	    {
	       // The portrait is drawn over the button frame in the same rect, and an invisible button
	       // on top takes the click.
	       GUI.DrawTexture (SkButtonR, CharacterButton);
	       GUI.DrawTexture (SkButtonR, CharacterPortrait);
	          
	       
	          if(GUI.Button (SkButtonR, "", EmptyGUI) && PressDelay == 0)
	          ShowSk();
	       
	    }
	   
	    if(Shown == true)
	    {
	    GUI.DrawTexture(RamkaR, Ramka);
	    if(GUI.Button (SkMenR, UMLang.Stats, LocalMen))
			    {
			    }
	    }
	    }
	}

	//Funcs
	public static void ShowSk()
	{
	// Clears the conversation state before showing, so the panel replaces any open conversation.
	GameStat.ConvState = 0;
	Shown = true;
	}
}
