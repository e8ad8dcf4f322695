/*
 * Shows up to five square touch buttons and turns touches on them into flags in
 * GameStat.ButtonPressed, which Button reads. Start fixes each button's rect once from its
 * ButtonPlaces fraction. Update first counts down each button's hold time and clears the flag when
 * it runs out, then sets flags for buttons under any touch. A place of exactly (0, 0) disables a
 * button for both drawing and hit testing.
 */
using UnityEngine;
[System.Serializable]
public class MTButtons : MonoBehaviour
{
public Vector2[] ButtonPlaces = new Vector2[5];
/// <summary>
/// Frames a pressed flag survives after the last touch on that button.
/// </summary>
int[] ButtonCoolDown = new int[5];
public Texture2D BasicButtonPic;
Rect[] ButtonsRect = new Rect[5];
public Texture2D[] ButtonsPic = new Texture2D[5];
Vector2 touchPosition;

	public virtual void Start ()
	{
		// Each side is a tenth of screen width, so buttons stay square; positions are fractions of
		// width and height from the top-left.
		ButtonsRect[0] = new Rect(Screen.width * ButtonPlaces[0].x,Screen.height * ButtonPlaces[0].y,Screen.width * 0.1f,Screen.width * 0.1f);
		ButtonsRect[1] = new Rect(Screen.width * ButtonPlaces[1].x,Screen.height * ButtonPlaces[1].y,Screen.width * 0.1f,Screen.width * 0.1f);
		ButtonsRect[2] = new Rect(Screen.width * ButtonPlaces[2].x,Screen.height * ButtonPlaces[2].y,Screen.width * 0.1f,Screen.width * 0.1f);
		ButtonsRect[3] = new Rect(Screen.width * ButtonPlaces[3].x,Screen.height * ButtonPlaces[3].y,Screen.width * 0.1f,Screen.width * 0.1f);
		ButtonsRect[4] = new Rect(Screen.width * ButtonPlaces[4].x,Screen.height * ButtonPlaces[4].y,Screen.width * 0.1f,Screen.width * 0.1f);
	}
	
	public virtual void Update ()
	{
		// The countdown runs before the touch scan, so a held touch keeps its flag true without a
		// gap. After release, buttons 0, 3 and 4 stay pressed for three more frames and clear on
		// the fourth. Buttons 1 and 2, given 0, clear on the next frame.
		if(ButtonCoolDown[0] > 0)
		{
			ButtonCoolDown[0] --;
		}
		else
		{
			GameStat.ButtonPressed[0] = false;
		}
		
		if(ButtonCoolDown[1] > 0)
		{
			ButtonCoolDown[1] --; 
		}
		else
		{
			GameStat.ButtonPressed[1] = false;
		}
		
		if(ButtonCoolDown[2] > 0)
		{
			ButtonCoolDown[2] --;
		}
		else
		{
			GameStat.ButtonPressed[2] = false;
		}
		
		if(ButtonCoolDown[3] > 0)
		{
			ButtonCoolDown[3] --;
		}
		else
		{
			GameStat.ButtonPressed[3] = false;
		}
		
		if(ButtonCoolDown[4] > 0)
		{
			ButtonCoolDown[4] --;
		}
		else
		{
			GameStat.ButtonPressed[4] = false;
		}
		
		if(GameStat.TimeStat == 1)
		{
				for(int i = 0 ; i<Input.touchCount;i++)
				{
					touchPosition = Input.GetTouch(i).position;
					// Flipped so y runs downward, matching the rects.
					touchPosition.y = Screen.height - touchPosition.y;
					
					// Hidden buttons are still hit-tested here, since ButtonHide is checked only
					// in OnGUI.
					if(ButtonPlaces[0].x != 0 || ButtonPlaces[0].y != 0)
					{
						if(ButtonsRect[0].Contains(touchPosition))
						{
							GameStat.ButtonPressed[0] = true;
							ButtonCoolDown[0] = 3;
						}
					}
					
					if(ButtonPlaces[1].x != 0 || ButtonPlaces[1].y != 0)
					{
						if(ButtonsRect[1].Contains(touchPosition))
						{
							GameStat.ButtonPressed[1] = true;
							ButtonCoolDown[1] = 0;
						} 
					}
					
					if(ButtonPlaces[2].x != 0 || ButtonPlaces[2].y != 0)
					{
						if(ButtonsRect[2].Contains(touchPosition))
						{
							GameStat.ButtonPressed[2] = true;
							ButtonCoolDown[2] = 0;
						} 
					}
					
					if(ButtonPlaces[3].x != 0 || ButtonPlaces[3].y != 0)
					{
						if(ButtonsRect[3].Contains(touchPosition))
						{
							GameStat.ButtonPressed[3] = true;
							ButtonCoolDown[3] = 3;
						} 
					}
					
					if(ButtonPlaces[4].x != 0 || ButtonPlaces[4].y != 0)
					{
						if(ButtonsRect[4].Contains(touchPosition))
						{
							GameStat.ButtonPressed[4] = true;
							ButtonCoolDown[4] = 3;
						}
					}
				}
		}
	}

	public virtual void OnGUI ()
	{
		if(GameStat.TimeStat == 1)
		{
			if(!GameStat.ButtonHide[0])
			{
				if(ButtonPlaces[0].x != 0 || ButtonPlaces[0].y != 0)
				{
					// The shared base image is drawn first and the button's own picture over it.
					GUI.DrawTexture(ButtonsRect[0],BasicButtonPic);
					GUI.DrawTexture(ButtonsRect[0],ButtonsPic[0]);
				}
			}
			
			if(!GameStat.ButtonHide[1])
			{
				if(ButtonPlaces[1].x != 0 || ButtonPlaces[1].y != 0)
				{
					GUI.DrawTexture(ButtonsRect[1],BasicButtonPic);
					GUI.DrawTexture(ButtonsRect[1],ButtonsPic[1]);
				}
			}
			
			if(!GameStat.ButtonHide[2])
			{
				if(ButtonPlaces[2].x != 0 || ButtonPlaces[2].y != 0)
				{
					GUI.DrawTexture(ButtonsRect[2],BasicButtonPic);
					GUI.DrawTexture(ButtonsRect[2],ButtonsPic[2]);
				}
			}
			
			if(!GameStat.ButtonHide[3])
			{
				if(ButtonPlaces[3].x != 0 || ButtonPlaces[3].y != 0)
				{
					GUI.DrawTexture(ButtonsRect[3],BasicButtonPic);
					GUI.DrawTexture(ButtonsRect[3],ButtonsPic[3]);
				}
			}
			
			if(!GameStat.ButtonHide[4])
			{
				if(ButtonPlaces[4].x != 0 || ButtonPlaces[4].y != 0)
				{
					GUI.DrawTexture(ButtonsRect[4],BasicButtonPic);
					GUI.DrawTexture(ButtonsRect[4],ButtonsPic[4]);
				}
			}
		}
	}
	public static bool Button (int Mode)
	{
		// Mode indexes the array directly, so it must be within its bounds.
		return GameStat.ButtonPressed[Mode];
	}
}
