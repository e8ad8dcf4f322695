/*
 * Subtracts incoming damage from HP; at zero or below it hides this object and spawns DestrObject
 * at its pose.
 */
using UnityEngine;

public class Destroyable : MonoBehaviour
{
	public int HP;
	public GameObject DestrObject;

    void Start(){
	
	}

	void TakeDamage(int Dam)
	{
		HP -= Dam;

		if (HP <= 0) {
			gameObject.SetActive(false);
			Instantiate(DestrObject, gameObject.transform.position, gameObject.transform.rotation);
		}
    }
}
