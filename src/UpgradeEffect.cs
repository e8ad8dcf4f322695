/*
 * Once a second, pays (int)(AddPerSec × item level × LevelModifer) of resource ResID when the
 * level of item UpgradeID is above 0; for example, 2 × 3 × 1.5 pays 9. For ResID 0 it also records
 * that rate in its CountAll slot and sums all the slots into AddPerSecAll. SecCounter starts at 0,
 * so the first payment comes on the first Update.
 */
using System;
using UnityEngine;

[Serializable]
public class UpgradeEffect : MonoBehaviour
{
	public int UpgradeID;
	[NonSerialized]
	public static int Count;
	public int AddPerSec;
	private int RealAdd;
	[NonSerialized]
	public static int AddPerSecAll;
	[NonSerialized]
	public static int[] CountAll = new int[50];
	public float LevelModifer;
	private float SecCounter;
	public int ResID;

	public virtual void Awake()
	{
		Count = CountAll.Length - 1;
		while (Count != -1)
		{
			CountAll[Count] = 0;
			Count--;
		}
	}

	public virtual void Update()
	{
		RealAdd = (int)(AddPerSec * (CoinsHandler.Item[UpgradeID] * LevelModifer));
		if (SecCounter > 0)
		{
			SecCounter = SecCounter - 1 * Time.deltaTime;
		}
		else
		{
			SecCounter = 1;
			AddPoints();
		}
		if (ResID == 0)
		{
			CountAll[UpgradeID] = RealAdd;
			Count = CountAll.Length - 1;
			AddPerSecAll = 0;
			while (Count != -1)
			{
				AddPerSecAll = CountAll[Count] + AddPerSecAll;
				Count--;
			}
		}
	}

	public virtual void AddPoints()
	{
		if (CoinsHandler.Item[UpgradeID] > 0)
		{
			CoinsHandler.GiveCoin(RealAdd, ResID);
		}
	}
}
