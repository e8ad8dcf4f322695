/*
 * Turns a finished touch into a raycast from the main camera, of length CD. By mode number it
 * stores the collider's name (1) or tag (2) in Return, stores the hit point (3) in ReturnT, or
 * moves MPT there (4). It then sends Click (modes 1 to 3) or Click3P (mode 4) to the collider.
 * Start must run first to cache the camera, CD and the two joystick rects whose touches are
 * ignored.
 */
using System;
using UnityEngine;

[Serializable]
public class ClickToObject : MonoBehaviour
{
	[NonSerialized]
	public static string Return = string.Empty;
	public float ClickDistance;
	[NonSerialized]
	public static float CD;
	[NonSerialized]
	public static string ReturnTag = string.Empty;
	public Transform MoveObject;
	[NonSerialized]
	public static Transform MPT;
	[NonSerialized]
	public static Camera MainCam;
	[NonSerialized]
	public static Transform MainCamT;
	[NonSerialized]
	public static Vector2 ClickPosition;
	[NonSerialized]
	public static Vector2 touchPositionRev;
	[NonSerialized]
	public static Vector3 ReturnT;
	[NonSerialized]
	public static Ray ray;
	[NonSerialized]
	public static RaycastHit TapHit;
	public Mod Mode;
	public GameObject[] ExeptionRectObject;
	[NonSerialized]
	public static Rect[] ExeptionRect = new Rect[2];

	public ClickToObject()
	{
		ClickDistance = 4f;
		ExeptionRectObject = new GameObject[2];
	}

	public virtual void Start()
	{
		CD = ClickDistance;
		Connector.CamInit();
		MainCam = Connector.MainCamera;
		MainCamT = MainCam.gameObject.transform;
		if (MoveObject != null)
		{
			MPT = MoveObject;
		}
		if (ExeptionRectObject[0] != null)
		{
			ExeptionRect[0] = ExeptionRectObject[0].GetComponent<CustomJoystick>().GetRect();
		}
		if (ExeptionRectObject[1] != null)
		{
			ExeptionRect[1] = ExeptionRectObject[1].GetComponent<CustomJoystick>().GetRect();
		}
	}

	public virtual void Update()
	{
		if (Mode == Mod.ClickAndTag)
		{
			ReturnTag = CheckTag();
			ReturnTag = "nan";
		}
		if (Mode == Mod.ClickAndMove)
		{
			Click(4);
		}
	}

	public static string CheckName()
	{
		Click(1);
		return Return;
	}

	public static string CheckTag()
	{
		Click(2);
		return Return;
	}

	public static Vector3 CheckLocation()
	{
		Click(3);
		return ReturnT;
	}

	public static void Click(int Mode)
	{
		if (Input.touchCount > 0)
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				Vector2 deltaPosition = Input.GetTouch(i).deltaPosition;
				// A touch counts only on its Ended phase, and only if its last vertical movement
				// was under one pixel either way, so a drag released while moving is ignored. With
				// several qualifying touches, the last one's result is kept.
				if (Input.GetTouch(i).phase == TouchPhase.Ended && deltaPosition.y < 1 && deltaPosition.y > -1)
				{
					ClickPosition = Input.GetTouch(i).position;
					touchPositionRev = ClickPosition;
					// The exclusion rects are tested against a y-flipped copy of the touch: on a
					// 1080-pixel-high screen, touch y 100 is tested as 980. The ray uses the
					// unflipped point. An unset rect has zero size and contains nothing.
					touchPositionRev.y = Screen.height - ClickPosition.y;
					ray = MainCam.ScreenPointToRay(ClickPosition);
					if (!ExeptionRect[0].Contains(touchPositionRev) && !ExeptionRect[1].Contains(touchPositionRev) && Physics.Raycast(ray, out TapHit, CD))
					{
						if (Mode == 1)
						{
							Return = TapHit.collider.name;
						}
						if (Mode == 2)
						{
							Return = TapHit.collider.tag;
						}
						if (Mode == 3)
						{
							ReturnT = TapHit.point;
						}
						if (Mode == 4)
						{
							MPT.position = TapHit.point;
						}
						if (Mode == 1 || Mode == 2 || Mode == 3)
						{
							TapHit.collider.SendMessage("Click", SendMessageOptions.DontRequireReceiver);
						}
						if (Mode == 4)
						{
							TapHit.collider.SendMessage("Click3P", SendMessageOptions.DontRequireReceiver);
						}
					}
				}
			}
		}
		else
		{
			// Return becomes "nan" only when no finger is down. Touches that do not qualify leave
			// the previous Return and ReturnT in place.
			Return = "nan";
		}
	}
}
