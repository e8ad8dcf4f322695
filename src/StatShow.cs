/*
 * Draws a stat panel with a background, a number and an icon. It appears only when
 * GameStat.MenState equals one of the ten ShowAtStat entries. The layout is computed once in Start
 * from the screen size and the InsertX/InsertY offsets, given as fractions of the screen. GetVal
 * sets the number that is shown.
 */
using UnityEngine;

[System.Serializable]
public class StatShow : MonoBehaviour {
	
	public Texture2D BackGround;
	public Texture2D ResToShow;
	/// <summary>
	/// Ten menu states that show the panel. Entries left at 0 match MenState 0.
	/// </summary>
	public int[] ShowAtStat = new int[10];
	
	/// <summary>
	/// Top-left corner of the panel, as fractions of screen width (X) and height (Y).
	/// </summary>
	public float InsertX;
	public float InsertY;
	
	private Rect[] StatRect = new Rect[10];
	
	public GUIStyle FontSt;
	
	private int ThisVal;
	
	public virtual void  Start ()
	{
	     /* Background */ StatRect[0] = new Rect (Screen.width*InsertX,Screen.height*InsertY,Screen.width*0.3f,Screen.width*0.15f);
	    /* Text */ StatRect[1] = new Rect (Screen.width*(InsertX+0.15f),Screen.height*(InsertY+0.036f),Screen.width*0.1f,Screen.width*0.03f);
		/* Portrait */ StatRect[2] = new Rect (Screen.width*(InsertX+0.025f),Screen.height*(InsertY+0.012f),Screen.width*0.11f,Screen.width*0.11f);
		
		// For example, a 1080-pixel-high screen gives a 27-point font. The rects and the font are
		// not recomputed if the screen size changes.
		FontSt.fontSize = (int)(Screen.height*0.025f);
	}
	public virtual void  OnGUI (){
    
    // Checks all ten entries, so the array must have at least ten elements.
    if(ShowAtStat[0] == GameStat.MenState || ShowAtStat[1] == GameStat.MenState || ShowAtStat[2] == GameStat.MenState || ShowAtStat[3] == GameStat.MenState || ShowAtStat[4] == GameStat.MenState || ShowAtStat[5] == GameStat.MenState || ShowAtStat[6] == GameStat.MenState || ShowAtStat[7] == GameStat.MenState || ShowAtStat[8] == GameStat.MenState || ShowAtStat[9] == GameStat.MenState)
    {
        GUI.DrawTexture (StatRect[0], BackGround);
        GUI.Label (StatRect[1], ""+ThisVal, FontSt);
        GUI.DrawTexture (StatRect[2], ResToShow);
    }
    
	}
	
	/// <summary>
	/// Stores only the value. The next OnGUI shows it.
	/// </summary>
	public virtual void  GetVal ( int GetValI  )
	{
	ThisVal = GetValI;
	}
}
