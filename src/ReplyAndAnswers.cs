/*
 * One dialog node, live while GameStat.ConvState equals StartThisReply. On entry, Update runs the
 * side effects: a one-time save, enabling ActivateObject, optionally writing ActionCon, and easing
 * the main camera to CamPlace. When ConvState drops to 0, it puts the camera back. OnGUI draws the
 * text, the portrait and up to five options, and every choice, whether by mouse, number key or
 * touch button, goes through CheckPa, which shows the next node, moves the player or loads a scene
 * according to the matching DoOn setting.
 */
using UnityEngine;
[System.Serializable]
public class ReplyAndAnswers : MonoBehaviour {

	public Texture2D BackGround;
	Rect FontRect;

	public Texture2D PressMobile;
	/// <summary>
	/// Square touch buttons, one per option, in a row above the text box.
	/// </summary>
	Rect[] MobileButtonRect = new Rect[5];
	public Texture2D Portrait;
	Rect PortraitR;
	Rect[] ButtonRect = new Rect[5];

	public GUIStyle LocalSmallText;
	public Font FontUsing;
	Rect TextR;

	public int StartThisReply;
	public bool PlayerCanLeave;

	public string ReplyTextLang0 = string.Empty;
	public string ReplyTextLang1 = string.Empty;
	/// <summary>
	/// Each ButtonName array holds one label per language, indexed by GameStat.Lang; a label of
	/// "nan" or empty hides that option.
	/// </summary>
	public string[] ButtonName_1 = new string[2];
	public int ReplyIfPressed_1;
	public string[] ButtonName_2 = new string[2];
	public int ReplyIfPressed_2;
	public string[] ButtonName_3 = new string[2];
	public int ReplyIfPressed_3;
	public string[] ButtonName_4 = new string[2];
	public int ReplyIfPressed_4;

	public bool NoPause;
	public bool SaveGame;
	bool SaveTrigger;

	public GameObject CamPlace;
	public GameObject PlayerCam;
	Vector3 InitalPlace;
	/// <summary>
	/// Static, so one flag is shared by every dialog node; the node that first sees ConvState 0
	/// restores the camera and clears the flag.
	/// </summary>
	static public bool CamLocked;
	public GameObject ActivateObject;

	public DoOn DoAfter_1;
	public DoOn DoAfter_2;
	public DoOn DoAfter_3;
	public DoOn DoAfter_4;
	public Transform[] MoveOlayerToT = new Transform[5];
	public string[] MoveToLocation = new string[5];
	public int[] MoveToLocationDoorID = new int[5];
	// Use this for initialization
	public virtual void Start() {
		PlayerCam = Camera.main.gameObject;
		// The camera returns to this local position, saved at start, after the conversation.
		InitalPlace = PlayerCam.transform.localPosition;
		LocalSmallText.wordWrap = true;
		LocalSmallText.font = FontUsing;
	}

	// Update is called once per frame
	public virtual void Update() {
		if(StartThisReply == GameStat.ConvState ) {
			// SaveTrigger is set on every frame outside this state, so the game saves once on each
			// entry rather than every frame.
			if(SaveTrigger == true && SaveGame == true) {
				GameStat.SaveGame();
				SaveTrigger = false;
			}
			if(ActivateObject != null) {
				ActivateObject.SetActive(true);
			}
			if(NoPause == true) {
				GameStat.ActionCon = StartThisReply;
			}
			if(!CamLocked && PlayerCam != null) {
				CamLocked = true;
			}
			// Eases the camera each frame by a deltaTime fraction of the remaining gap, in both
			// position and rotation.
			if(CamLocked == true && InitalPlace != null &&CamPlace != null) {
				PlayerCam.transform.position = Vector3.Lerp(
						PlayerCam.transform.position, CamPlace.transform.position, Time.deltaTime);
				PlayerCam.transform.rotation = Quaternion.Lerp(
						PlayerCam.transform.rotation, CamPlace.transform.rotation, Time.deltaTime);

			}

		}

		else {
			SaveTrigger = true;
		}
		// Only the local position is put back here.
		if(GameStat.ConvState == 0 && CamLocked == true) {
			PlayerCam.transform.localPosition = InitalPlace;
			CamLocked = false;
		}
	}
	public virtual int GetID() {
		return StartThisReply;
	}
	public virtual void OnGUI() {
		if(GameStat.ConvState == StartThisReply) {
			LocalSmallText.alignment = TextAnchor.MiddleLeft;
			GUI.DrawTexture(FontRect, BackGround);
			// Reply text exists only for languages 0 and 1.
			if(GameStat.Lang == 0) GUI.Label(TextR, ReplyTextLang0, LocalSmallText);
			if(GameStat.Lang == 1) GUI.Label(TextR, ReplyTextLang1, LocalSmallText);

			CalculateRects();
			if(Portrait != null) GUI.DrawTexture(PortraitR, Portrait);
			DrawButtons();


		}
	}
	public virtual void CalculateRects() {
		// Sizes follow the screen height; 1080 rows give a 43-point font and a 324-pixel-wide
		// portrait against the right edge.
		LocalSmallText.fontSize = (int)(Screen.height * 0.04f);
		LocalSmallText.normal.textColor = Color.white;
		FontRect = new Rect(Screen.width * 0, Screen.height * 0.7f, Screen.width * 1, Screen.height * 0.3f);
		PortraitR = new Rect(Screen.width - Screen.height * 0.3f, Screen.height * 0.4f, Screen.height * 0.3f, Screen.height * 0.6f);
		TextR = new Rect(Screen.width * 0.05f, Screen.height * 0.7f, Screen.width * 0.85f, Screen.height * 0.1f);

		// Options 1 and 2 stack in the left half, 3 and 4 in the right half, and the leave button
		// sits at the lower right.
		ButtonRect[0] = new Rect(Screen.width * 0.05f, Screen.height * 0.79f, Screen.width * 0.45f, Screen.height * 0.1f);
		ButtonRect[1] = new Rect(Screen.width * 0.05f, Screen.height * 0.86f, Screen.width * 0.45f, Screen.height * 0.1f);
		ButtonRect[2] = new Rect(Screen.width * 0.5f, Screen.height * 0.79f, Screen.width * 0.45f, Screen.height * 0.1f);
		ButtonRect[3] = new Rect(Screen.width * 0.5f, Screen.height * 0.86f, Screen.width * 0.45f, Screen.height * 0.1f);
		ButtonRect[4] = new Rect(Screen.width * 0.7f, Screen.height * 0.9f, Screen.width * 0.3f, Screen.height * 0.1f);

		MobileButtonRect[0] = new Rect(Screen.width * 0.05f, Screen.height * 0.55f, Screen.height * 0.15f, Screen.height * 0.15f);
		MobileButtonRect[1] = new Rect(Screen.width * 0.05f + Screen.height * 0.15f, Screen.height * 0.55f, Screen.height * 0.15f, Screen.height * 0.15f);
		MobileButtonRect[2] = new Rect(Screen.width * 0.05f + Screen.height * 0.3f, Screen.height * 0.55f, Screen.height * 0.15f, Screen.height * 0.15f);
		MobileButtonRect[3] = new Rect(Screen.width * 0.05f + Screen.height * 0.45f, Screen.height * 0.55f, Screen.height * 0.15f, Screen.height * 0.15f);
		MobileButtonRect[4] = new Rect(Screen.width * 0.05f + Screen.height * 0.6f, Screen.height * 0.55f, Screen.height * 0.15f, Screen.height * 0.15f);

	}
	public virtual void DrawButtons() {
		if(ButtonName_1[GameStat.Lang] != "nan" && ButtonName_1[GameStat.Lang] != string.Empty) {
			if(GUI.Button(ButtonRect[0], "1. " + ButtonName_1[GameStat.Lang], LocalSmallText))
				CheckPa(ReplyIfPressed_1, 1);
			// Number keys work only while TimerCon is 0.
			if(Input.GetKeyDown(KeyCode.Alpha1) && GameStat.TimerCon == 0) CheckPa(ReplyIfPressed_1, 1);

		}
		if(ButtonName_2[GameStat.Lang] != "nan" && ButtonName_2[GameStat.Lang] != string.Empty) {
			if(GUI.Button(ButtonRect[1], "2. " + ButtonName_2[GameStat.Lang], LocalSmallText))
				CheckPa(ReplyIfPressed_2, 2);
			if(Input.GetKeyDown(KeyCode.Alpha2) && GameStat.TimerCon == 0) CheckPa(ReplyIfPressed_2, 2);

		}
		if(ButtonName_3[GameStat.Lang] != "nan" && ButtonName_3[GameStat.Lang] != string.Empty) {
			if(GUI.Button(ButtonRect[2], "3. " + ButtonName_3[GameStat.Lang], LocalSmallText))
				CheckPa(ReplyIfPressed_3, 3);
			if(Input.GetKeyDown(KeyCode.Alpha3) && GameStat.TimerCon == 0) CheckPa(ReplyIfPressed_3, 3);

		}
		if(ButtonName_4[GameStat.Lang] != "nan" && ButtonName_4[GameStat.Lang] != string.Empty) {
			if(GUI.Button(ButtonRect[3], "4. " + ButtonName_4[GameStat.Lang], LocalSmallText))
				CheckPa(ReplyIfPressed_4, 4);
			if(Input.GetKeyDown(KeyCode.Alpha4) && GameStat.TimerCon == 0) CheckPa(ReplyIfPressed_4, 4);

		}
		if(PlayerCanLeave == true) {
			// The leave label comes from UMLang.LeaveT rather than from a per-language array.
			if(GUI.Button(ButtonRect[4], "5. " + UMLang.LeaveT, LocalSmallText))
				CheckPa(0, 5);
			if(Input.GetKeyDown(KeyCode.Alpha5) && GameStat.TimerCon == 0) CheckPa(0, 5);

		}
		LocalSmallText.alignment = TextAnchor.MiddleCenter;
		// Touch buttons show only while TimerCon is 0, and each one is drawn over the PressMobile
		// texture.
		if(GameStat.TimerCon == 0) {
			if(ButtonName_1[GameStat.Lang] != "nan" && ButtonName_1[GameStat.Lang] != string.Empty) {
				GUI.DrawTexture(MobileButtonRect[0], PressMobile);
				if(GUI.Button(MobileButtonRect[0], "1", LocalSmallText))
					CheckPa(ReplyIfPressed_1, 1);
			}
			if(ButtonName_2[GameStat.Lang] != "nan" && ButtonName_2[GameStat.Lang] != string.Empty) {
				GUI.DrawTexture(MobileButtonRect[1], PressMobile);
				if(GUI.Button(MobileButtonRect[1], "2", LocalSmallText))
					CheckPa(ReplyIfPressed_2, 2);
			}
			if(ButtonName_3[GameStat.Lang] != "nan" && ButtonName_3[GameStat.Lang] != string.Empty) {
				GUI.DrawTexture(MobileButtonRect[2], PressMobile);
				if(GUI.Button(MobileButtonRect[2], "3", LocalSmallText))
					CheckPa(ReplyIfPressed_3, 3);
			}
			if(ButtonName_4[GameStat.Lang] != "nan" && ButtonName_4[GameStat.Lang] != string.Empty) {
				GUI.DrawTexture(MobileButtonRect[3], PressMobile);
				if(GUI.Button(MobileButtonRect[3], "4", LocalSmallText))
					CheckPa(ReplyIfPressed_4, 4);
			}
			if(PlayerCanLeave == true) {
				GUI.DrawTexture(MobileButtonRect[4], PressMobile);
				if(GUI.Button(MobileButtonRect[4], "5", LocalSmallText))
					CheckPa(0, 5);
			}
		}
	}
	public virtual void CheckPa(int Conv, int PressedButton) {
		// A nonzero TimerCon blocks the number keys and touch buttons in DrawButtons until it is
		// back at 0.
		GameStat.TimerCon = 15;
		if(PressedButton == 1) {
			// For example, button 1 set to ShowNextDialog with ReplyIfPressed_1 = 7 makes node 7
			// active next; a Conv of 0 ends the conversation instead.
			if(DoAfter_1 == DoOn.ShowNextDialog) GameStat.ConvState = Conv;
			if(DoAfter_1 == DoOn.MovePlayerTo) {
				// Teleports the player to MoveOlayerToT[0] and ends the conversation.
				GameStat.PlayerT.position = MoveOlayerToT[0].position;
				GameStat.ConvState = 0;
			}
			if(DoAfter_1 == DoOn.LoadLevel) {
				// Stores the door ID before loading the scene named in slot 0; buttons 2 to 4 use
				// slots 1 to 3 the same way.
				GameStat.LastEnteredDoor = MoveToLocationDoorID[0];
				UnityEngine.SceneManagement.SceneManager.LoadScene(MoveToLocation[0]);
				GameStat.ConvState = 0;
			}

		}
		if(PressedButton == 2) {
			if(DoAfter_2 == DoOn.ShowNextDialog) GameStat.ConvState = Conv;
			if(DoAfter_2 == DoOn.MovePlayerTo) {
				GameStat.PlayerT.position = MoveOlayerToT[1].position;
				GameStat.ConvState = 0;
			}
			if(DoAfter_2 == DoOn.LoadLevel) {
				GameStat.LastEnteredDoor = MoveToLocationDoorID[1];
				UnityEngine.SceneManagement.SceneManager.LoadScene(MoveToLocation[1]);
				GameStat.ConvState = 0;
			}
		}
		if(PressedButton == 3) {
			if(DoAfter_3 == DoOn.ShowNextDialog) GameStat.ConvState = Conv;
			if(DoAfter_3 == DoOn.MovePlayerTo) {
				GameStat.PlayerT.position = MoveOlayerToT[2].position;
				GameStat.ConvState = 0;
			}
			if(DoAfter_3 == DoOn.LoadLevel) {
				GameStat.LastEnteredDoor = MoveToLocationDoorID[2];
				UnityEngine.SceneManagement.SceneManager.LoadScene(MoveToLocation[2]);
				GameStat.ConvState = 0;
			}
		}
		if(PressedButton == 4) {
			if(DoAfter_4 == DoOn.ShowNextDialog) GameStat.ConvState = Conv;
			if(DoAfter_4 == DoOn.MovePlayerTo) {
				GameStat.PlayerT.position = MoveOlayerToT[3].position;
				GameStat.ConvState = 0;
			}
			if(DoAfter_4 == DoOn.LoadLevel) {
				GameStat.LastEnteredDoor = MoveToLocationDoorID[3];
				UnityEngine.SceneManagement.SceneManager.LoadScene(MoveToLocation[3]);
				GameStat.ConvState = 0;
			}
		}
		if(PressedButton == 5)
			GameStat.ConvState = Conv;
		// Any choice that ends the conversation sets TimeStat to 1, the value that BuildObject
		// also waits on.
		if(GameStat.ConvState == 0) GameStat.TimeStat = 1;
	}
}
