/*
 * Static store for currency totals (kept in GameStat.CoinsTotal), item levels, best level scores
 * and UniqueCoin, loaded from PlayerPrefs in Awake. Currency 0 is saved under "CoinsTotal",
 * currency 1 under "AlterCoinsTotal", and currency n above 1 under "CoinsTotal" plus n. Totals and
 * item levels go through float prefs and are cast back to int. In SaveModeS 0 each grant is
 * written at once; in 1, grants collect in GameStat.CoinsToAdd until SaveCoins() merges them.
 * TakeCoin and BuyItem check and change CoinsTotal only, so pending grants cannot be spent before
 * that merge.
 */
using System;
using UnityEngine;

[Serializable]
public class CoinsHandler : MonoBehaviour
{
	public SaveMd SaveMode;
	[NonSerialized]
	public static int SaveModeS;
	public string[] CantBuyUpgradeText;
	[NonSerialized]
	public static string[] CantBuyUpgradeTextS = new string[2];
	[NonSerialized]
	public static int CurScore;
	[NonSerialized]
	public static int Count;
	[NonSerialized]
	public static int[] Item = new int[50];
	[NonSerialized]
	public static int[] LevelScore = new int[20];
	[NonSerialized]
	public static int[] UniqueCoin = new int[51];

	public CoinsHandler()
	{
		CantBuyUpgradeText = new string[2];
	}

	public virtual void Awake()
	{
		if (SaveMode == SaveMd.Instatnt)
		{
			SaveModeS = 0;
		}
		if (SaveMode == SaveMd.GameSave)
		{
			SaveModeS = 1;
		}
		CurScore = 0;
		Count = LevelScore.Length - 1;
		while (Count != -1)
		{
			LevelScore[Count] = PlayerPrefs.GetInt("LevelScore_" + Count);
			Count--;
		}
		// The array is shared, not copied. BuyItem indexes it by GameStat.Lang, so it needs an
		// entry for each language index.
		CantBuyUpgradeTextS = CantBuyUpgradeText;
		Count = GameStat.CoinsTotal.Length - 1;
		while (Count != -1)
		{
			if (Count == 0)
			{
				GameStat.CoinsTotal[Count] = (int)PlayerPrefs.GetFloat("CoinsTotal");
			}
			if (Count == 1)
			{
				GameStat.CoinsTotal[Count] = (int)PlayerPrefs.GetFloat("AlterCoinsTotal");
			}
			if (Count > 1)
			{
				GameStat.CoinsTotal[Count] = (int)PlayerPrefs.GetFloat("CoinsTotal" + Count);
			}
			Count--;
		}
		Count = Item.Length - 1;
		while (Count > -1)
		{
			Item[Count] = (int)PlayerPrefs.GetFloat("Item_" + Count);
			Count--;
		}
		Count = UniqueCoin.Length - 1;
		while (Count > -1)
		{
			UniqueCoin[Count] = PlayerPrefs.GetInt("UniqueCoin_" + Count);
			Count--;
		}
	}

	public virtual void Start()
	{
	}

	public static void EndLevel(int Level)
	{
		// Only a strictly higher score replaces the stored best and saves it; Level must be below
		// 20.
		if (CoinsHandler.CurScore > LevelScore[Level])
		{
			LevelScore[Level] = CoinsHandler.CurScore;
			PlayerPrefs.SetInt("LevelScore_" + Level, CoinsHandler.CurScore);
			Debug.Log("Score saved: " + CoinsHandler.CurScore);
		}
	}

	public static void TakeCoin(int NCoinsT, int Type)
	{
		// With too few coins the total is left unchanged and no message is shown: taking 50 from
		// 30 does nothing.
		if (GameStat.CoinsTotal[Type] >= NCoinsT)
		{
			GameStat.CoinsTotal[Type] = GameStat.CoinsTotal[Type] - NCoinsT;
			SaveCoins(Type);
		}
	}

	public static void GiveCoin(int NCoins, int Type)
	{
		if (SaveModeS == 0)
		{
			GameStat.CoinsTotal[Type] = NCoins + GameStat.CoinsTotal[Type];
			SaveCoins(Type);
		}
		if (SaveModeS == 1)
		{
			GameStat.CoinsToAdd[Type] = NCoins + GameStat.CoinsToAdd[Type];
		}
	}

	public static void GiveCoin(int NCoins)
	{
		if (SaveModeS == 0)
		{
			GameStat.CoinsTotal[0] = NCoins + GameStat.CoinsTotal[0];
			SaveCoins(0);
		}
		if (SaveModeS == 1)
		{
			GameStat.CoinsToAdd[0] = NCoins + GameStat.CoinsToAdd[0];
		}
	}

	public static void CheckItem(int ItemNO)
	{
		// Saves the item's current level without changing it.
		PlayerPrefs.SetFloat("Item_" + ItemNO, Item[ItemNO]);
	}

	public static void BuyItem(int ItemNO, int Cost, int Type)
	{
		if (Cost <= GameStat.CoinsTotal[Type])
		{
			GameStat.CoinsTotal[Type] = GameStat.CoinsTotal[Type] - Cost;
			SaveCoins(Type);
			Item[ItemNO] = Item[ItemNO] + 1;
			PlayerPrefs.SetFloat("Item_" + ItemNO, Item[ItemNO]);
		}
		else
		{
			UMMessageLine.ShowMsg(CantBuyUpgradeTextS[GameStat.Lang]);
		}
	}

	public static void SellItem(int ItemNO)
	{
		// Lowers the level by one and saves it; no coins are returned.
		Item[ItemNO] = Item[ItemNO] - 1;
		PlayerPrefs.SetFloat("Item_" + ItemNO, Item[ItemNO]);
	}

	public static void Reset(int Coin)
	{
		GameStat.CoinsTotal[Coin] = 0;
		SaveCoins(Coin);
	}

	/// <summary>
	/// Zeroes and saves every currency total and item level. LevelScore, UniqueCoin and the pending
	/// CoinsToAdd are left as they are.
	/// </summary>
	public static void ResetAll()
	{
		Count = GameStat.CoinsTotal.Length - 1;
		while (Count != -1)
		{
			GameStat.CoinsTotal[Count] = 0;
			SaveCoins(Count);
			Count--;
		}
		Count = Item.Length - 1;
		while (Count != -1)
		{
			Item[Count] = 0;
			PlayerPrefs.SetFloat("Item_" + Count, 0);
			Count--;
		}
		PlayerPrefs.SetFloat("CoinsTotal", 0);
	}

	public static void SaveCoins(int Type)
	{
		if (Type == 0)
		{
			PlayerPrefs.SetFloat("CoinsTotal", GameStat.CoinsTotal[Type]);
		}
		if (Type == 1)
		{
			PlayerPrefs.SetFloat("AlterCoinsTotal", GameStat.CoinsTotal[Type]);
		}
		if (Type > 1)
		{
			PlayerPrefs.SetFloat("CoinsTotal" + Type, GameStat.CoinsTotal[Type]);
		}
	}

	public static void SaveCoins()
	{
		Count = GameStat.CoinsTotal.Length - 1;
		while (Count > -1)
		{
			// Pending grants are added and then cleared, so a second call adds nothing. CoinsToAdd
			// must be at least as long as CoinsTotal.
			GameStat.CoinsTotal[Count] = GameStat.CoinsTotal[Count] + GameStat.CoinsToAdd[Count];
			GameStat.CoinsToAdd[Count] = 0;
			if (Count == 0)
			{
				PlayerPrefs.SetFloat("CoinsTotal", GameStat.CoinsTotal[Count]);
			}
			if (Count == 1)
			{
				PlayerPrefs.SetFloat("AlterCoinsTotal", GameStat.CoinsTotal[Count]);
			}
			if (Count > 1)
			{
				PlayerPrefs.SetFloat("CoinsTotal" + Count, GameStat.CoinsTotal[Count]);
			}
			Count--;
		}
	}

	public virtual void SaveGame()
	{
		// In mode 0 every grant has already been saved, so only mode 1 needs the merge.
		if (SaveModeS == 1)
		{
			SaveCoins();
		}
	}
}
