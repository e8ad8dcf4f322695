/*
 * Click grants GiveCoinsN of resource GiveResID, which is the level of item UpgradeID plus one,
 * and charges the reduced price in currency 0. If the player has too little, nothing is granted
 * and Connector.EventID is set to 111. Either way, the Animator gets a random Cast value of 1 to
 * 3. Update sets it back to 0 eight frames later, as Cast counts down from 10 to 2.
 */
using System;
using UnityEngine;

[Serializable]
public class ClickObject : MonoBehaviour
{
	public int UpgradeID;
	public Vector2 IdAndPriseOfAlt;
	private int Minus;
	public int GiveResID;
	private GameObject ClickO;
	private Transform MagicanT;
	private Animator AnimContr;
	private int Cast;
	private int GiveCoinsN;
	private int RandomV;

	public ClickObject()
	{
		Cast = 10;
		RandomV = 1;
	}

	public virtual void Start()
	{
		if (IdAndPriseOfAlt.y < 0)
		{
			IdAndPriseOfAlt.y = 0;
		}
		ClickO = gameObject;
		MagicanT = ClickO.transform;
		AnimContr = GetComponent<Animator>();
	}

	public virtual void Update()
	{
		if (Cast > 0)
		{
			Cast--;
		}
		if (AnimContr != null && Cast == 2)
		{
			AnimContr.SetInteger("Cast", 0);
		}
	}

	public virtual void Click()
	{
		GiveCoinsN = CoinsHandler.Item[UpgradeID] + 1;
		// Each level of item IdAndPriseOfAlt.x lowers the price by 100, down to 0; e.g. price 250 at
		// level 3 is free.
		float DMinus = IdAndPriseOfAlt.y - CoinsHandler.Item[(int)IdAndPriseOfAlt.x] * 100;
		Minus = (int)Mathf.Max(DMinus, 0);
		if (Minus <= GameStat.CoinsTotal[0])
		{
			FlNu();
			CoinsHandler.GiveCoin(GiveCoinsN, GiveResID);
			CoinsHandler.TakeCoin(Minus, 0);
		}
		else
		{
			Connector.EventID = 111;
		}
		if (AnimContr != null)
		{
			RandomV = UnityEngine.Random.Range(1, 4);
			AnimContr.SetInteger("Cast", RandomV);
		}
		Cast = 10;
	}

	public virtual void FlNu()
	{
		FlyingNumbers.ShowN(GiveCoinsN);
	}
}
