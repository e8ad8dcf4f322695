/*
 * Each frame Update casts a 4-unit ray forward from RayObj, maps the hit collider's tag to
 * ItemType and ButtonText, and OnGUI draws a matching button that messages the collider stored in
 * the static hit. Init picks the ray source: the main camera, or the Player-tagged object with the
 * ray origin raised by ScanCorr. All of this state is static, so other scripts can read it or
 * force it, as Act does. AttackInteract reuses the same ray with a caller-given range for shots,
 * melee and talk.
 */
using System;
using UnityEngine;

[Serializable]
public class CharacterInteractor : MonoBehaviour
{
	[NonSerialized]
	public static RaycastHit hit;
	[NonSerialized]
	public static int ResetScan = 5;
	private RaycastHit LastItemHit;
	[NonSerialized]
	public static Ray RayItself;
	[NonSerialized]
	public static GameObject RayObj;
	[NonSerialized]
	public static Transform RayObjT;
	[NonSerialized]
	public static Vector3 RayFwd;
	private Rect Buttons;
	private Rect ActionTap;
	[NonSerialized]
	public static int ItemType;
	[NonSerialized]
	public static string ButtonText = string.Empty;
	[NonSerialized]
	public static int BeaconV;
	public GUIStyle LocalGUI;
	public bool AlternativeSave;
	[NonSerialized]
	public static float ScanCorr;
	public bool CanPush;
	public Texture2D TapTexture;

	public virtual void Start()
	{
		// The button rects are scaled from the screen size. The one kept is a square a tenth of
		// the screen width wide, with its top-left corner at the screen centre.
		Buttons = new Rect(Screen.width * 0.5f, Screen.height * 0.5f, Screen.width * 0.15f, Screen.height * 0.05f);
		LocalGUI.fontSize = (int)(Screen.height * 0.04f);
		Buttons = new Rect(Screen.width * 0.5f, Screen.height * 0.5f, Screen.width * 0.1f, Screen.width * 0.1f);
		LocalGUI.fontSize = (int)(Screen.height * 0.09f);
		if (GameStat.FPSGame)
		{
			Init(1);
		}
		else
		{
			Init(2);
		}
	}

	public virtual void Update()
	{
		if (RayObj != null && GameStat.TimeStat == 1)
		{
			if (ResetScan != 0)
			{
				ResetScan--;
			}
			else
			{
				ItemType = 0;
			}
			RayObjT = RayObj.transform;
			RayFwd = RayObjT.TransformDirection(Vector3.forward);
			RayItself = new Ray(new Vector3(RayObjT.position.x, RayObjT.position.y + ScanCorr, RayObjT.position.z), RayFwd);
			if (Physics.Raycast(RayItself, out hit, 4f))
			{
				UMLang.SetLang(hit.collider.tag, 1);
				if (hit.collider.tag == "TakeItem" || hit.collider.tag == "Item")
				{
					ItemType = 1;
					ButtonText = UMLang.TakeT;
					ResetScan = 5;
				}
				if (hit.collider.tag == "Comment" || hit.collider.tag == "MessBox")
				{
					ItemType = 1;
					ButtonText = UMLang.LookT;
					ResetScan = 5;
				}
				if (hit.collider.tag == "SaveGame")
				{
					ItemType = 1;
					ButtonText = UMLang.SaveGame;
					ResetScan = 5;
				}
				if (hit.collider.tag == "NPC")
				{
					ItemType = 1;
					hit.collider.GetComponent<NPCTalk>().ShowSign();
					ButtonText = UMLang.TalkT;
					ResetScan = 5;
				}
				if (hit.collider.tag == "WarpZone")
				{
					// Unlike the other tags, this one does not refresh ResetScan. Once the ray
					// leaves the zone, ItemType 7 lasts only for whatever countdown an earlier
					// match left.
					ItemType = 7;
				}
				if (CanPush && hit.collider.tag == "Push")
				{
					ItemType = 8;
					ResetScan = 5;
				}
			}
		}
	}

	public virtual void OnGUI()
	{
		if (GameStat.TimeStat == 1)
		{
			LocalGUI.fontSize = (int)(Screen.height * 0.03f);
			if (ItemType == 1)
			{
				MobTap();
				// The E key triggers the same action as the on-screen button, once a frame: OnGUI runs
				// for every GUI event, and only one of them is the repaint.
				if (GUI.Button(Buttons, ButtonText, LocalGUI) || (Input.GetKeyDown(KeyCode.E) && Event.current.type == EventType.Repaint))
				{
					// ItemType can outlive the hit by up to five frames. In that time a miss can
					// leave hit without a collider, so the collider is checked before the message
					// is sent.
					if (hit.collider != null)
					{
						hit.collider.SendMessage("Click", SendMessageOptions.DontRequireReceiver);
					}
				}
			}
			if (!AlternativeSave && ItemType == 6)
			{
				MobTap();
				if (GUI.Button(Buttons, UMLang.SaveGame, LocalGUI) || (Input.GetKeyDown(KeyCode.E) && Event.current.type == EventType.Repaint))
				{
					GameStat.SaveGame();
				}
			}
			if (ItemType == 7)
			{
				MobTap();
				if (GUI.Button(Buttons, UMLang.OpenT + "/" + UMLang.CloseT, LocalGUI) || (Input.GetKeyDown(KeyCode.E) && Event.current.type == EventType.Repaint))
				{
					if (hit.collider != null)
					{
						hit.collider.SendMessage("LoadLocation");
					}
				}
			}
			if (ItemType == 8)
			{
				MobTap();
				if (GUI.Button(Buttons, UMLang.PushT, LocalGUI) || (Input.GetKeyDown(KeyCode.E) && Event.current.type == EventType.Repaint))
				{
					if (hit.collider != null)
					{
						hit.collider.SendMessage("Click", RayFwd, SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		}
	}

	/// <summary>
	/// RayObj is only assigned while it is still null, so the first source found stays in use
	/// across later Init calls. RayObjT is refreshed whenever RayObj exists.
	/// </summary>
	public static void Init(int Mode)
	{
		if (Mode == 1)
		{
			ScanCorr = 0;
			if (RayObj == null)
			{
				RayObj = Camera.main.gameObject;
				Debug.Log("Interactor: Raycasting from camera.");
			}
			if (RayObj == null)
			{
				Debug.Log("Interactor: Fail to start raycasting from main camera for some reason.");
			}
			else
			{
				RayObjT = RayObj.transform;
			}
		}
		if (Mode == 2)
		{
			ScanCorr = 1f;
			if (RayObj == null)
			{
				RayObj = GameObject.FindWithTag("Player");
				if (RayObj != null)
				{
					Debug.Log("Interactor: Raycasting from Player.");
				}
			}
			if (RayObj != null)
			{
				RayObjT = RayObj.transform;
			}
		}
	}

	public virtual void Shoot(float Damage)
	{
		AttackInteract(Damage, 100f);
	}

	public virtual void CloseCombat(float Damage)
	{
		AttackInteract(Damage, 5f);
	}

	public virtual void InitTalk()
	{
		AttackInteract(0f, 50f);
	}

	/// <summary>
	/// Needs RayObjT set by Init. A positive Damage sends TakeDamage and spawns blood on Monster or
	/// Head tags and dust elsewhere. Zero or negative Damage shows the NothingInt message and sends
	/// InitTalk instead.
	/// </summary>
	public virtual void AttackInteract(float Damage, float Range)
	{
		RayFwd = RayObjT.TransformDirection(Vector3.forward);
		RayItself = new Ray(new Vector3(RayObjT.position.x, RayObjT.position.y + ScanCorr, RayObjT.position.z), RayFwd);
		Physics.queriesHitBackfaces = false;
		// The player object goes on layer 2, the built-in Ignore Raycast layer, so the ray passes
		// through the player's own collider. Afterwards it is set to layer 0, whatever its layer
		// was before.
		GameStat.PlayerO.layer = 2;
		if (Physics.Raycast(RayItself, out hit, Range))
		{
			if (Damage > 0)
			{
				hit.collider.SendMessage("TakeDamage", Damage, SendMessageOptions.DontRequireReceiver);
				if (hit.collider.tag == "Monster" || hit.collider.tag == "Head")
				{
					Fireballs.CastBlood(hit.point);
				}
				else
				{
					Fireballs.CastDust(hit.point);
				}
			}
			else
			{
				UMMessageLine.ShowMsg(UMLang.NothingInt);
				hit.collider.SendMessage("InitTalk", Damage, SendMessageOptions.DontRequireReceiver);
			}
		}
		GameStat.PlayerO.layer = 0;
	}

	public static void Act()
	{
		// Forces the take/look button on for five frames without a scan match; pressing it
		// messages whatever collider hit holds.
		ItemType = 1;
		ResetScan = 5;
	}

	private void MobTap()
	{
		GUI.DrawTexture(Buttons, TapTexture);
	}
}
