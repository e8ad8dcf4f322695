/*
 * Sets up the player when a scene starts and holds static flags shared between scripts. Awake
 * finds the Player-tagged object or spawns PlayerPrefab, and moves it to the exit of the door last
 * entered. SetPlayer then moves it to the saved position when a load is pending for this scene.
 * Update turns inventory presses 20 to 22 into healing or mana, and calls SetPlayer every frame so
 * a pending placement happens once the saved scene is active.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class Connector : MonoBehaviour
{
	public GameObject PlayerPrefab;
	public bool PlayerInScene;
	[NonSerialized]
	public static int PressedItemInInventory;
	[NonSerialized]
	public static Camera MainCamera;
	[NonSerialized]
	public static int PlaySound;
	[NonSerialized]
	public static int EventID;
	[NonSerialized]
	public static int MonsterKilled;
	[NonSerialized]
	public static int CurrentWeaponType;
	[NonSerialized]
	public static int SwitchedWaponFlag;
	[NonSerialized]
	public static float AttackSpeed;
	[NonSerialized]
	public static int BulletItemID;
	[NonSerialized]
	public static float LocalTimer;
	[NonSerialized]
	public static bool PlayerIsBusy;
	[NonSerialized]
	public static float PlayerAttack;
	public GameObject[] ExitFromPrevLocation;
	[NonSerialized]
	public static int AnimIntFlag;
	[NonSerialized]
	public static string AnimName = string.Empty;
	[NonSerialized]
	public static int AnimationValue;

	public Connector()
	{
		PlayerInScene = true;
		ExitFromPrevLocation = new GameObject[10];
	}

	public virtual void Awake()
	{
		AnimIntFlag = 0;
		PlayerAttack = 0;
		if (PlayerInScene)
		{
			if (GameObject.FindWithTag("Player") == null)
			{
				GeneratePlayer();
			}
			else
			{
				GameStat.PlayerO = GameObject.FindWithTag("Player");
				GameStat.PlayerT = GameStat.PlayerO.transform;
			}
			// Placing the player at a door exit clears GoingToPlacePlayer, so SetPlayer skips the
			// saved position. If there is no exit object at that index, only a log is written and
			// LastEnteredDoor keeps its value.
			if (GameStat.LastEnteredDoor != -1)
			{
				if (ExitFromPrevLocation[GameStat.LastEnteredDoor] != null)
				{
					GameStat.PlayerT.position = ExitFromPrevLocation[GameStat.LastEnteredDoor].transform.position;
					GameStat.PlayerT.rotation = ExitFromPrevLocation[GameStat.LastEnteredDoor].transform.rotation;
					GameStat.LastEnteredDoor = -1;
					GameStat.GoingToPlacePlayer = false;
				}
				else
				{
					Debug.Log("Can't find the location # " + GameStat.LastEnteredDoor);
				}
			}
			SetPlayer();
		}
	}

	public virtual void Update()
	{
		// The press is cleared before it is acted on, so each press is used once: 20 heals 25, 21
		// heals 50 and 22 restores 50 mana.
		if (PressedItemInInventory == 20)
		{
			PressedItemInInventory = 0;
			GameStat.Heal(25f, 20);
		}
		if (PressedItemInInventory == 21)
		{
			PressedItemInInventory = 0;
			GameStat.Heal(50f, 21);
		}
		if (PressedItemInInventory == 22)
		{
			PressedItemInInventory = 0;
			GameStat.RestoreMana(50f, 22);
		}
		SetPlayer();
	}

	public static void CamInit()
	{
		MainCamera = Camera.main;
	}

	public virtual void GeneratePlayer()
	{
		if (PlayerPrefab != null)
		{
			GameStat.PlayerO = Instantiate(PlayerPrefab, new Vector3(0f, 0f, 0f), Quaternion.identity);
			GameStat.PlayerT = GameStat.PlayerO.transform;
			GameStat.PlayerController = GameStat.PlayerO.GetComponent<CharacterController>();
		}
		// The interactor takes the new player as its ray source only if it has none yet.
		CharacterInteractor.Init(2);
		GameStat.GoingToPlacePlayer = true;
		GameStat.Broadcast("CreateFollovers");
	}

	public virtual void SetPlayer()
	{
		// The saved position comes from the PlayerX, PlayerY and PlayerZ prefs. The flag is then
		// cleared, so this runs once per pending load, followed by NPCHandler.LoadCharacters.
		if (GameStat.GoingToPlacePlayer && GameStat.SavedSceneName == SceneManager.GetActiveScene().name)
		{
			GameStat.PlayerP.x = PlayerPrefs.GetFloat("PlayerX");
			GameStat.PlayerP.y = PlayerPrefs.GetFloat("PlayerY");
			GameStat.PlayerP.z = PlayerPrefs.GetFloat("PlayerZ");
			GameStat.PlayerO.transform.position = GameStat.PlayerP;
			GameStat.GoingToPlacePlayer = false;
			Debug.Log("Placing player:" + GameStat.PlayerP.x + " " + GameStat.PlayerP.y + " " + GameStat.PlayerP.z);
			NPCHandler.LoadCharacters();
		}
	}

	/// <summary>
	/// A 3-D inventory button (Click3DHandler) calls this with the item's ID; Update and WItem use
	/// the item.
	/// </summary>
	public virtual void SetPressedItemInInventory(int ItemID)
	{
		PressedItemInInventory = ItemID;
	}
}
