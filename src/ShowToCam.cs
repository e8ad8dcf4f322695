/*
 * Lifts an object in front of the main camera for inspection and puts it back when Click is called
 * a second time. While it is shown, up to four GUI buttons forward messages to configured targets.
 * Start caches the camera, lays out the button column and localizes the button labels. Click swaps
 * the object between its saved pose and a camera-attached pose, with a 10-frame guard that Update
 * counts down. While the object is shown, Update sends it back automatically once it has been
 * carried far from its start, and can also spin it.
 */
using UnityEngine;
using System;

public class ShowToCam : MonoBehaviour
{
    public ShowMode Mode;

    [HideInInspector]
    public GUIStyle ButtonStyle;          
    public PlaMode Placement;
    public float Distance = 0.5f;
    public Texture2D Background;
    public Font ButtonFont;
    public Vector3 RotationOnLook;
	public GameObject LocalizationScript;

    public GeneratedObjecct SendMessageAtShow;
    /// <summary>
    /// OnGUI indexes slots 0 to 3 directly, so this array needs at least four entries.
    /// </summary>
    public GeneratedObjecctA[] SendMessageAtButton = new GeneratedObjecctA[4];

    private bool Watching;
	private string GetTranslated = string.Empty;
	private Vector3 ThisStartP;
	private Quaternion ThisStartR;
	private Rect[] ButtonsRect = new Rect[4];
	private float InitDistToStart;
	private float CurDistToStart;
	/// <summary>
	/// Frames left before Click responds again. Click sets it to 10, and Update lowers it by one
	/// each frame.
	/// </summary>
	private int Timer;
	private int Count;
	private Transform CamTransform;
	private Transform ParentObjCache;

    public enum ShowMode
    {
        Show,
        RotateZ
    }

    /// <summary>
    /// Chooses which mesh extent sets the vertical offset while the object is shown: y for xy, z
    /// for xz.
    /// </summary>
    public enum PlaMode
    {
        xy,
        xz
    }

	[Serializable]
	public class GeneratedObjecct
	{
		public GameObject SendMessageTo;
		public string Message = string.Empty;
	}

	[Serializable]
    public class GeneratedObjecctA
    {
        public GameObject SendMessageTo;
        public string Message = string.Empty;
        public string ButtonName = string.Empty;
    }

	void Start()
    {
		if (ButtonFont != null) {
			ButtonStyle.font = ButtonFont;
		}

        // Rects and font size come from the screen size at Start, so a later resolution change is
        // not reflected.
        CamTransform = Camera.main.transform;

        // Four buttons in a left column, 1% from the edge, 23% wide and 10% high, starting at 20%,
        // 35%, 50% and 65% of the screen height.
        ButtonsRect[0] = new Rect(Screen.width * 0.01f, Screen.height * 0.2f, Screen.width * 0.23f, Screen.height * 0.1f);
        ButtonsRect[1] = new Rect(Screen.width * 0.01f, Screen.height * 0.35f, Screen.width * 0.23f, Screen.height * 0.1f);
        ButtonsRect[2] = new Rect(Screen.width * 0.01f, Screen.height * 0.5f, Screen.width * 0.23f, Screen.height * 0.1f);
        ButtonsRect[3] = new Rect(Screen.width * 0.01f, Screen.height * 0.65f, Screen.width * 0.23f, Screen.height * 0.1f);

        ButtonStyle.fontSize = Mathf.RoundToInt(Screen.height * 0.09f);
        ButtonStyle.alignment = TextAnchor.MiddleCenter;
        ButtonStyle.normal.textColor = Color.white;

		if (LocalizationScript != null) {
			Count = SendMessageAtButton.Length - 1;
			while (Count > -1) {
				// A label is replaced only when Translate finds a translation, so a "none" result
				// keeps the label typed in the Inspector.
				GetTranslated = LocalizationScript.GetComponent<Localization>().Translate(SendMessageAtButton[Count].ButtonName);
				if(GetTranslated != "none"){
					SendMessageAtButton[Count].ButtonName = GetTranslated;
				}
				Count--;
			}
		}
    }

    void Update()
    {
		if (Watching) {
			CurDistToStart = Vector3.Distance(transform.position, ThisStartP);

			// Compares against 1.5 times the distance the object had right after it was attached.
			// For example, if it sat 2 units from its start, it returns once the camera carries it
			// more than 3 units away. Timer is cleared first so the guard in Click cannot block
			// the return.
			if (InitDistToStart * 1.5 < CurDistToStart) {
				Timer = 0;
				Click();
			}

			if (Mode == ShowMode.RotateZ) {
				// RotateAround takes degrees, so this spins the object about world up through its
				// collider centre at 5 degrees per second.
				transform.RotateAround(GetComponent<Collider>().bounds.center, Vector3.up, 5 * Time.deltaTime);
			}
		}

		if (Timer > 0) {
			Timer--;
		}
	}

	void Click()
	{
		// Calls made while Timer is still counting down are ignored, so a repeated trigger within
		// about 10 frames cannot flip the state back.
		if (Timer == 0) {
			Timer = 10;
			if (!Watching) {
				Watching = true;
				ThisStartP = transform.position;
				ThisStartR = transform.rotation;
				// The parent, position and rotation are saved before attaching to the camera,
				// because the hide branch restores exactly these.
				ParentObjCache = transform.parent;
				transform.parent = CamTransform;
				if (Placement == PlaMode.xy) {
					// The offset is half the mesh size times the local scale on each axis, with
					// the second axis negated, and Distance is used as the depth in front of the
					// camera. The xz branch pairs the mesh z extent with localScale.y.
					transform.localPosition = new Vector3(GetComponent<MeshFilter>().mesh.bounds.size.x / 2 * transform.localScale.x,
				                                          -GetComponent<MeshFilter>().mesh.bounds.size.y / 2 * transform.localScale.y,
				                                          Distance);
				}
				if (Placement == PlaMode.xz){
					transform.localPosition = new Vector3(GetComponent<MeshFilter>().mesh.bounds.size.x / 2 * transform.localScale.x,
				                                          -GetComponent<MeshFilter>().mesh.bounds.size.z / 2 * transform.localScale.y,
				                                          Distance);
				}
				// Taken after the move, so it is the baseline that the return check in Update
				// compares against.
				InitDistToStart = Vector3.Distance(transform.position, ThisStartP);
				transform.localEulerAngles = new Vector3(RotationOnLook.x, RotationOnLook.y, RotationOnLook.z);

				if (SendMessageAtShow.SendMessageTo != null) {
					// DontRequireReceiver means a target without a matching method is silently
					// skipped.
					SendMessageAtShow.SendMessageTo.SendMessage(SendMessageAtShow.Message, SendMessageOptions.DontRequireReceiver);
				}
			}
			else {
				Watching = false;
				// The parent is restored before the world position and rotation are set, so the
				// saved world pose is applied under the original parent.
				transform.parent = ParentObjCache;
				transform.position = ThisStartP;
				transform.rotation = ThisStartR;
			}
		}
	}

	void OnGUI()
	{
		if (Watching) {
            // A slot is drawn only when it has a target. Its button uses SendMessage's default
            // option, which logs an error if the target has no matching method.
            if(SendMessageAtButton[0].SendMessageTo != null){
                GUI.DrawTexture(ButtonsRect[0], Background);

                if (GUI.Button(ButtonsRect[0], SendMessageAtButton[0].ButtonName, ButtonStyle)) {
                    SendMessageAtButton[0].SendMessageTo.SendMessage(SendMessageAtButton[0].Message);
                }
            }

            if (SendMessageAtButton[1].SendMessageTo != null)
            {
                GUI.DrawTexture(ButtonsRect[1], Background);

                if (GUI.Button(ButtonsRect[1], SendMessageAtButton[1].ButtonName, ButtonStyle))
                {
                    SendMessageAtButton[1].SendMessageTo.SendMessage(SendMessageAtButton[1].Message);
                }
            }

            if (SendMessageAtButton[2].SendMessageTo != null)
            {
                GUI.DrawTexture(ButtonsRect[2], Background);

                if (GUI.Button(ButtonsRect[2], SendMessageAtButton[2].ButtonName, ButtonStyle))
                {
                    SendMessageAtButton[2].SendMessageTo.SendMessage(SendMessageAtButton[2].Message);
                }
            }

            if (SendMessageAtButton[3].SendMessageTo != null)
            {
                GUI.DrawTexture(ButtonsRect[3], Background);

                if (GUI.Button(ButtonsRect[3], SendMessageAtButton[3].ButtonName, ButtonStyle))
                {
                    SendMessageAtButton[3].SendMessageTo.SendMessage(SendMessageAtButton[3].Message);
                }
            }
        }
    }
}
