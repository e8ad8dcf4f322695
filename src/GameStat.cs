using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The game's shared state, kept in statics across scenes. Each scene holds one GameStat: its Awake
/// copies the inspector values and reads the settings that outlive a run from PlayerPrefs; SaveGame
/// and LoadGame carry a run across sessions.
/// </summary>
[Serializable]
public class GameStat : MonoBehaviour
{
	public int TargetPlatform;
	public int MaxMonstersOnLevel = 10;
	[NonSerialized]
	public static int ConvState, MenState, ActionCon, AdditionalParameter, TipState, Lang, Turn, TimerCon, TargPlatform, SaveSlot, PlayerRole;
	[NonSerialized]
	public static int TimeStat = 1, CurHours, CurMins, Day = 1, KilledMonsters, MaxMonsters, LastTakenItem, WeaponInUse, ShootsInWeapon, EventID, AdShown, LevelSeed;
	[NonSerialized]
	public static int JoyInputX, JoyInputY, JoyInputRX, JoyInputRY, LastEnteredDoor = -1, LastEnteredDunDoor = -1;
	[NonSerialized]
	public static float PlayerHP = 100, PlayerMaxHP = 100, PlayerMP = 100, PlayerCarHP = 100, TimeModifer = 1, ContrlSensetinity = 1;
	[NonSerialized]
	public static bool FPSGame, Showing, GameIsLocked, Demo, KeyboardDetected, ClickDetected, AttackDetected, GoingToPlacePlayer;
	[NonSerialized]
	public static string CurrentScene = string.Empty, SavedSceneName = string.Empty, RegionName = string.Empty;
	[NonSerialized]
	public static GameObject PlayerO;
	[NonSerialized]
	public static Transform PlayerT;
	[NonSerialized]
	public static CharacterController PlayerController;
	[NonSerialized]
	public static Vector3 PlayerP;
	[NonSerialized]
	public static int[] CoinsTotal = new int[6], CoinsToAdd = new int[6], Item = new int[50], ConstantItems = new int[10], UsableItems = new int[10], CurrScore = new int[5], TopScore = new int[5];
	[NonSerialized]
	public static int[] mainQuest = new int[30], sideQuest = new int[30], Skills = new int[10], ItemStat = new int[50];
	[NonSerialized]
	public static bool[] ButtonPressed = new bool[5], ButtonHide = new bool[5];
	static int Count;

	/// <summary>
	/// Runs begin here, and a run saved before its first autosave is continued here.
	/// </summary>
	public const string StartScene = "Bunker";

	public virtual void Awake()
	{
		TargPlatform = TargetPlatform;
		MaxMonsters = MaxMonstersOnLevel;
		CurrentScene = SceneManager.GetActiveScene().name;
		// Russian devices get the second language, every other language the first.
		Lang = Application.systemLanguage == SystemLanguage.Russian ? 1 : 0;
		UMLang.SetLang(string.Empty, 0);
		SaveSlot = PlayerPrefs.GetInt("SaveSlot");
		PlayerRole = PlayerPrefs.GetInt("PlayerRole");
		ContrlSensetinity = PlayerPrefs.GetFloat("Sens", 1);
		TopScore[0] = PlayerPrefs.GetInt("TopScore");
		Count = UsableItems.Length - 1;
		while (Count > -1)
		{
			UsableItems[Count] = PlayerPrefs.GetInt("UsableItems" + Count);
			ConstantItems[Count] = PlayerPrefs.GetInt("ConstantItems" + Count);
			Count--;
		}
		FindPlayer();
	}

	public virtual void Update()
	{
		// ReplyAndAnswers sets TimerCon to 15 after an answer and takes keys again at 0.
		if (TimerCon > 0)
		{
			TimerCon--;
		}
		if (PlayerO == null)
		{
			FindPlayer();
		}
	}

	public static void FindPlayer()
	{
		PlayerO = GameObject.FindWithTag("Player");
		if (PlayerO != null)
		{
			PlayerT = PlayerO.transform;
			PlayerController = PlayerO.GetComponent<CharacterController>();
		}
	}

	public static void Save(string Key, int Value)
	{
		PlayerPrefs.SetInt(Key, Value);
	}

	public static void Save(string Key, float Value)
	{
		PlayerPrefs.SetFloat(Key, Value);
	}

	/// <summary>
	/// Starts a fresh run as Role in StartScene. Only the agent's run (role 1) takes the save slot, so
	/// a free run as role 0 gives no Continue in the menu.
	/// </summary>
	public static void NewGame(int Role)
	{
		ResetGame();
		PlayerRole = Role;
		Save("PlayerRole", Role);
		if (Role == 1)
		{
			SaveSlot = 1;
			Save("SaveSlot", 1);
			SavedSceneName = StartScene;
			PlayerPrefs.DeleteKey("PlayerX");
			WriteRun();
		}
		SceneManager.LoadScene(StartScene);
	}

	/// <summary>
	/// Stores the active scene, the player's place, the characters and the run, and tells every object
	/// (CoinsHandler in GameSave mode keeps its gains until then).
	/// </summary>
	public static void SaveGame()
	{
		SavedSceneName = SceneManager.GetActiveScene().name;
		if (PlayerT != null)
		{
			PlayerP = PlayerT.position;
		}
		Save("PlayerX", PlayerP.x);
		Save("PlayerY", PlayerP.y);
		Save("PlayerZ", PlayerP.z);
		NPCHandler.SaveCharacters();
		Broadcast("SaveGame");
		WriteRun();
	}

	static void WriteRun()
	{
		PlayerPrefs.SetString("SavedScene", SavedSceneName);
		Save("PlayerHP", PlayerHP);
		Save("PlayerMaxHP", PlayerMaxHP);
		Save("PlayerMP", PlayerMP);
		Save("CurrScore", CurrScore[0]);
		Save("LevelSeed", LevelSeed);
		Count = mainQuest.Length - 1;
		while (Count > -1)
		{
			Save("mainQuest_" + Count, mainQuest[Count]);
			Save("sideQuest_" + Count, sideQuest[Count]);
			Count--;
		}
		Count = Item.Length - 1;
		while (Count > -1)
		{
			Save("Item" + Count, Item[Count]);
			Save("ItemStat" + Count, ItemStat[Count]);
			Count--;
		}
		Count = Skills.Length - 1;
		while (Count > -1)
		{
			Save("Skills" + Count, Skills[Count]);
			Count--;
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Reads the saved run back and loads its scene; Connector then puts the player where it was saved.
	/// </summary>
	public static void LoadGame()
	{
		SavedSceneName = PlayerPrefs.GetString("SavedScene", StartScene);
		PlayerRole = PlayerPrefs.GetInt("PlayerRole");
		PlayerHP = PlayerPrefs.GetFloat("PlayerHP", 100);
		PlayerMaxHP = PlayerPrefs.GetFloat("PlayerMaxHP", 100);
		PlayerMP = PlayerPrefs.GetFloat("PlayerMP", 100);
		CurrScore[0] = PlayerPrefs.GetInt("CurrScore");
		LevelSeed = PlayerPrefs.GetInt("LevelSeed");
		Count = mainQuest.Length - 1;
		while (Count > -1)
		{
			mainQuest[Count] = PlayerPrefs.GetInt("mainQuest_" + Count);
			sideQuest[Count] = PlayerPrefs.GetInt("sideQuest_" + Count);
			Count--;
		}
		Count = Item.Length - 1;
		while (Count > -1)
		{
			Item[Count] = PlayerPrefs.GetInt("Item" + Count);
			ItemStat[Count] = PlayerPrefs.GetInt("ItemStat" + Count);
			Count--;
		}
		Count = Skills.Length - 1;
		while (Count > -1)
		{
			Skills[Count] = PlayerPrefs.GetInt("Skills" + Count);
			Count--;
		}
		ConvState = 0;
		MenState = 0;
		LastEnteredDoor = -1;
		LastEnteredDunDoor = -1;
		// A run that was never saved has no place and goes on where its scene starts the player.
		GoingToPlacePlayer = PlayerPrefs.HasKey("PlayerX");
		SceneManager.LoadScene(SavedSceneName);
	}

	/// <summary>
	/// Clears the run: quests, items, score, health and where the player came from. Settings, coins
	/// and the save slot stay.
	/// </summary>
	public static void ResetGame()
	{
		Array.Clear(mainQuest, 0, mainQuest.Length);
		Array.Clear(sideQuest, 0, sideQuest.Length);
		Array.Clear(Item, 0, Item.Length);
		Array.Clear(ItemStat, 0, ItemStat.Length);
		Array.Clear(Skills, 0, Skills.Length);
		CurrScore[0] = 0;
		PlayerMaxHP = 100;
		PlayerHP = PlayerMaxHP;
		PlayerMP = 100;
		KilledMonsters = 0;
		ConvState = 0;
		MenState = 0;
		Turn = 0;
		WeaponInUse = 0;
		ShootsInWeapon = 0;
		LastTakenItem = 0;
		LastEnteredDoor = -1;
		LastEnteredDunDoor = -1;
	}

	/// <summary>
	/// A new seed for ObjectAtRandPlace, so the next run gets another layout.
	/// </summary>
	public static void GenLvlSeed()
	{
		LevelSeed = UnityEngine.Random.Range(1, int.MaxValue);
	}

	/// <summary>
	/// Sends Message to every active object; objects without a receiver ignore it.
	/// </summary>
	public static void Broadcast(string Message)
	{
		foreach (GameObject Obj in (GameObject[])FindObjectsOfType(typeof(GameObject)))
		{
			Obj.SendMessage(Message, SendMessageOptions.DontRequireReceiver);
		}
	}

	public static void DamagePlayer(float Damage)
	{
		PlayerHP = PlayerHP - Damage;
	}

	/// <summary>
	/// Uses one of inventory item ItemID to restore Amount of health, up to PlayerMaxHP.
	/// </summary>
	public static void Heal(float Amount, int ItemID)
	{
		if (Item[ItemID] > 0)
		{
			Item[ItemID]--;
			PlayerHP = Mathf.Min(PlayerHP + Amount, PlayerMaxHP);
		}
	}

	/// <summary>
	/// Uses one of inventory item ItemID to restore Amount of mana.
	/// </summary>
	public static void RestoreMana(float Amount, int ItemID)
	{
		if (Item[ItemID] > 0)
		{
			Item[ItemID]--;
			PlayerMP = PlayerMP + Amount;
		}
	}
}
