/*
 * Writes player HP, an item count or a coin total into a TextMesh every twelfth frame and drives
 * the text object's visibility. In Blink mode it hides the text for 10 frames after each random
 * countdown of 0 to 999 frames. In ShowWhenChanged mode it shows the text for 200 frames after any
 * text change, including text pushed through ExtText.
 */
using UnityEngine;
using System;

public class StatsControl : MonoBehaviour
{
	public ModeIW WhatToSHow = ModeIW.HP;
	public ModeI IndicatorMode = ModeI.Blink;
	public int ID = 0;
	public TextMesh TextObject;
	GameObject TextGameObject;
	int Show = -1;
	int Count;
	int Blinc;
	string NewVal = "";
	string PrevVal = "";
	int ShowVal;
	public enum ModeI
	{
		Blink = 0,
		ShowWhenChanged = 1
	}
	public enum ModeIW
	{
		HP = 0,
		Item = 1,
		OnCall = 2,
		Coins = 3
	}
	// Use this for initialization
	void Start ()	{if (WhatToSHow == ModeIW.Item) {PrevVal = "= "+GameStat.Item[ID];} 
					 // Seeding PrevVal in the same format UpdText builds means the first refresh
					 // of an item or coin display is not a change; an HP display has no seed, so
					 // its first refresh counts as one.
					 if (WhatToSHow == ModeIW.Coins) {ShowVal = GameStat.CoinsTotal[ID]+GameStat.CoinsToAdd[ID]; PrevVal = "= "+ShowVal;}
			 		TextGameObject = TextObject.gameObject;}
	
	// Update is called once per frame
	void Update ()
	{
		if (Count > -1) {Count--;} else {Count = 10; UpdText();}
		
		if (IndicatorMode == ModeI.Blink)
		{
			if (Show > -1) {Show--;} else {Blinc = 10; Show = UnityEngine.Random.Range(0,1000);}
			if (Blinc > 0) {Blinc--; TextGameObject.SetActive(false);} else {TextGameObject.SetActive(true);}
		}
		if (IndicatorMode == ModeI.ShowWhenChanged)
		{
			if (Show > -1) {Show--; Blinc = 200;}
			if (Blinc > 0) {Blinc--; TextGameObject.SetActive(true);} else {TextGameObject.SetActive(false);}
		}
	}
	void UpdText()
	{
		if (WhatToSHow == ModeIW.HP) {NewVal = GameStat.PlayerHP+"HP";}
		if (WhatToSHow == ModeIW.Item) {NewVal = "= "+GameStat.Item[ID];}
		if (WhatToSHow == ModeIW.Coins) {ShowVal = GameStat.CoinsTotal[ID]+GameStat.CoinsToAdd[ID]; NewVal = "= "+ShowVal;}
		
		if (PrevVal != NewVal) {Show = 0;}
		PrevVal = NewVal;
		TextObject.text = NewVal;
	}
	public void ExtText(string showt)
	{
		NewVal = showt;
		
		if (PrevVal != NewVal) {Show = 0;}
		PrevVal = NewVal;
		TextObject.text = NewVal;
	}
}
