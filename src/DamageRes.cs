/*
 * Passes damage to the player's health, or to the car's HP when Car is set.
 */
using System;
using UnityEngine;

[Serializable]
public class DamageRes : MonoBehaviour
{
	public bool Car;

	public virtual void TakeDamage(int Dam)
	{
		if (!Car)
		{
			GameStat.DamagePlayer(Dam);
		}
		else
		{
			GameStat.PlayerCarHP -= Dam;
		}
	}
}
