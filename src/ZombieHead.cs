/*
 * Passes damage taken on this part to the Monster object, multiplied by DamageMultiplier.
 */
using UnityEngine;

[System.Serializable]
public  class ZombieHead : MonoBehaviour{
 public GameObject 	Monster;
 public int			DamageMultiplier	= 1;

 	void Start(){
		
				}

	 void TakeDamage (int Damage){
		Monster.SendMessage("TakeDamage",Damage * DamageMultiplier);
				}
}
