/*
 * Turns screen touches into stepped joystick levels from -4 to 4 per axis, publishes them through
 * GameStat, and draws a base and a stick with IMGUI. Awake sets the touch area and its centre for
 * the chosen JoyMode. Update maps each touch in that area to an offset from the centre, buckets
 * it, and writes either the left or the right axis pair. Ending any touch recentres the stick and
 * zeroes the outputs. OnGUI stops drawing once a movement key sets GameStat.KeyboardDetected.
 */
using UnityEngine;

[System.Serializable]
public class CustomJoystick : MonoBehaviour
{
public Texture2D JoystickBase;
public JoyM JoyMode;
Rect JoystickBaseR;
Rect StickR;
Rect ExeptR;
/// <summary>
/// Side of the square base as a fraction of screen height; the stick size and all bucket thresholds
/// below scale with it.
/// </summary>
float JoystickSize = 0.5f;
Vector2 touchPosition;
Vector2 JoystickStartPoint;
Vector2 StickVector;
Vector2 StickStartVector;
[System.NonSerialized]
public static GameObject Player;
[System.NonSerialized]
public static int PlayerScanTimer = 20;
bool TimerOn;
int x;
int y;

	public virtual void Awake ()
	{
		if(JoyMode == JoyM.LeftJoy)
		{
			// On a 1080-pixel-high screen the base is a 540-pixel square at (0, 540), and its
			// centre, the start point, is (270, 810).
			JoystickBaseR = new Rect(Screen.width*0, Screen.height * 0.5f, Screen.height*JoystickSize,Screen.height*JoystickSize);
			JoystickStartPoint = new Vector2(Screen.width * 0 + (Screen.height * JoystickSize/2),(Screen.height * 0.5f) + (Screen.height * JoystickSize/2));
		}
		if(JoyMode == JoyM.RightJoy)
		{
			JoystickBaseR = new Rect(Screen.width*0.7f, Screen.height * 0.5f, Screen.height*JoystickSize,Screen.height*JoystickSize);
			JoystickStartPoint = new Vector2(Screen.width * 0.7f + (Screen.height * JoystickSize/2),(Screen.height * 0.5f) + (Screen.height * JoystickSize/2));
		}
		if(JoyMode == JoyM.RightPad)
		{
			// The whole screen is the area, but touches in the left half are ignored; the centre
			// comes from where each touch begins instead.
			ExeptR = new Rect(0 , 0 , Screen.width / 2 , Screen.height );
			JoystickBaseR = new Rect(0 , 0 , Screen.width , Screen.height );
		}
		// Shifting by an eighth of the base side, which is half the stick's size, centres the
		// stick on the point: (202.5, 742.5) in the example above.
		StickVector = new Vector2(JoystickStartPoint.x - (Screen.height * JoystickSize/8),JoystickStartPoint.y - (Screen.height * JoystickSize/8));
		StickStartVector = new Vector2(JoystickStartPoint.x - (Screen.height * JoystickSize/8),JoystickStartPoint.y - (Screen.height * JoystickSize/8));
	}

	public virtual void Update ()
	{
		StickR = new Rect (StickVector.x, StickVector.y , Screen.height*JoystickSize/4 , Screen.height*JoystickSize/4);
		
		if(Player == null)
		{
			// While no player is known, the tag search runs only once every 21 calls, counted
			// across all instances.
			if(PlayerScanTimer != 0)
			{
				PlayerScanTimer--;
			}
			else
			{
				PlayerScanTimer = 20;
				Player = GameObject.FindWithTag("Player");
			}
		}
		
		if(GameStat.TimeStat == 1)
		{
				for(int i = 0 ; i<Input.touchCount;i++)
				{
					
					touchPosition = Input.GetTouch(i).position;
					touchPosition.y = Screen.height - touchPosition.y;
					
					// Each qualifying touch overwrites the stick position and the outputs, so the
					// last one in the touch list wins.
					if( JoystickBaseR.Contains(touchPosition) == true && !ExeptR.Contains(touchPosition))
					{
						StickVector = new Vector2(touchPosition.x - (Screen.height * JoystickSize/8),touchPosition.y - (Screen.height * JoystickSize/8));
						if(JoyMode == JoyM.RightPad)
						{
							if(Input.GetTouch(i).phase == TouchPhase.Began)
							{
								JoystickStartPoint = new Vector2 (touchPosition.x,touchPosition.y);
							}
						}
						
						// The offset is start minus touch, so a touch left of or above the centre
						// is positive; x then becomes a fraction of screen width and y a fraction
						// of height.
						touchPosition.x = JoystickStartPoint.x - touchPosition.x;
						touchPosition.y = JoystickStartPoint.y - touchPosition.y;
						
						touchPosition.x = touchPosition.x / Screen.width;
						touchPosition.y = touchPosition.y / Screen.height; 
						
						// With JoystickSize 0.5 the bands start at 0.035, 0.05, 0.125 and 0.2. On
						// a 1920-pixel-wide screen, a touch 150 pixels left of centre gives 0.078,
						// so x is 2; offsets under 0.035 leave 0.
						x = 0;
						y = 0;
						
						////////////Positive X Axis
						
						if(touchPosition.x > JoystickSize*0.07f && touchPosition.x < JoystickSize*0.1f)
						{
							x = 1;
						}
						
						if(touchPosition.x >= JoystickSize*0.1f && touchPosition.x < JoystickSize*0.25f)
						{
							x = 2;
						}
						
						if(touchPosition.x >= JoystickSize*0.25f && touchPosition.x < JoystickSize*0.4f)
						{
							x = 3;
						}
						
						if(touchPosition.x >= JoystickSize*0.4f)
						{
							x = 4;
						}
						
						
						////////////Negative X Axis
						
						if(touchPosition.x < -JoystickSize*0.07f && touchPosition.x > -JoystickSize*0.1f)
						{
							x = -1;
						}
						
						if(touchPosition.x <= -JoystickSize*0.1f && touchPosition.x > -JoystickSize*0.25f)
						{
							x = -2;
						}
						
						if(touchPosition.x <= -JoystickSize*0.25f && touchPosition.x > -JoystickSize*0.4f)
						{
							x = -3;
						}
						
						if(touchPosition.x <= -JoystickSize*0.4f)
						{
							x = -4;
						}
						
						
						
						
						////////////Positive Y Axis
						
						if(touchPosition.y > JoystickSize*0.07f && touchPosition.y < JoystickSize*0.1f)
						{
							// Y signs are inverted against x, so dragging upward gives negative
							// levels.
							y = -1;
						}
						
						if(touchPosition.y >= JoystickSize*0.1f && touchPosition.y < JoystickSize*0.25f)
						{
							y = -2;
						}
						
						if(touchPosition.y >= JoystickSize*0.25f && touchPosition.y < JoystickSize*0.4f)
						{
							y = -3;
						}
						
						if(touchPosition.y >= JoystickSize*0.4f)
						{
							y = -4;
						}
						
						
						////////////Negative Y Axis
						
						if(touchPosition.y < -JoystickSize*0.07f && touchPosition.y > -JoystickSize*0.1f)
						{
							y = 1;
						}
						
						if(touchPosition.y <= -JoystickSize*0.1f && touchPosition.y > -JoystickSize*0.25f)
						{
							y = 2;
						}
						
						if(touchPosition.y <= -JoystickSize*0.25f && touchPosition.y > -JoystickSize*0.4f)
						{
							y = 3;
						}
						
						if(touchPosition.y <= -JoystickSize*0.4f)
						{
							y = 4;
						}
						
						if(JoyMode == JoyM.LeftJoy)
						{
							GameStat.JoyInputX = x;
							GameStat.JoyInputY = y;
						}
						if(JoyMode == JoyM.RightJoy || JoyMode == JoyM.RightPad)
						{
							GameStat.JoyInputRX = x;
							GameStat.JoyInputRY = y;
						}
					}
					
					// This check sits outside the area test, so any touch ending anywhere on
					// screen resets this joystick.
					if(Input.GetTouch(i).phase == TouchPhase.Canceled || Input.GetTouch(i).phase == TouchPhase.Ended)
					{
						StickVector = StickStartVector;
						x = 0;
						y = 0;
						if(JoyMode == JoyM.LeftJoy)
						{
							GameStat.JoyInputX = 0;
							GameStat.JoyInputY = 0;
						}
						if(JoyMode == JoyM.RightJoy || JoyMode == JoyM.RightPad)
						{
							GameStat.JoyInputRX = 0;
							GameStat.JoyInputRY = 0;
						}
					}
				}
		}
	}

	public virtual void OnGUI ()
	{
		// Nothing here clears this flag, so once one of the keys is held, the joystick stays
		// hidden.
		if(!GameStat.KeyboardDetected)
		{
			if(GameStat.TimeStat == 1 && JoyMode != JoyM.RightPad)
			{
				GUI.DrawTexture(JoystickBaseR,JoystickBase);
				GUI.DrawTexture(StickR,JoystickBase);
			}
			if(Input.GetKey("w") || Input.GetKey("s") || Input.GetKey("a") || Input.GetKey("c"))
			{
				Debug.Log("Keyboard detected");
				GameStat.KeyboardDetected = true;
			}
		}
	}
	public virtual Rect GetRect ()
	{
		return JoystickBaseR;
	}
}
