/*
 * Damageable object that puffs dust on each hit and deactivates at 0 HP or below.
 */
using UnityEngine;
[System.Serializable]
public class Destructble : MonoBehaviour {
	public int ObjectHP;
	public Destructble() {
		ObjectHP = 20;
	}
	public virtual void TakeDamage(float Damage) {
		// The cast truncates, so 20 - 2.5 leaves 17.
		ObjectHP = (int)(ObjectHP - Damage);
		Fireballs.CastDust(transform);
		if(ObjectHP <= 0)
			gameObject.SetActive(false);
	}
}
