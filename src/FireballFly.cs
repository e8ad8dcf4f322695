/*
 * Drives one pooled fireball. FireballInputs arms it with a direction, a damage value and a
 * 5-second life. Update then flies and spins it and raycasts 0.5 units ahead, and when the life
 * runs out it stops its particles and triggers an explosion at its position.
 */
using UnityEngine;
[System.Serializable]
public class FireballFly : MonoBehaviour {
	int layerMask;
	GameObject FireballO;
	Transform FireballT;
	float Lifetime;
	float Damage;
	Vector3 Direction;
	bool Fired;
	RaycastHit hit;
	public virtual void Start() {
		FireballO = this.gameObject;
		FireballT = FireballO.transform;
	}
	public virtual void Update() {

		layerMask = 1024;
		// The inverted mask lets the ray hit every layer except the one whose bit is set in 1024.
		layerMask = ~layerMask;

		if(Fired == true) {
			if(Lifetime > 0) {
				Lifetime -= 1 * Time.deltaTime;
				// Speed is 15 times Direction's length per second, so the length of Direction sets
				// how fast the fireball moves.
				transform.Translate(Direction * 15 * Time.deltaTime, Space.World);
				transform.Rotate(Vector3.up * 1000 * Time.deltaTime);
				if(Physics.Raycast(FireballT.position, Direction, out hit, 0.5f, layerMask)) {
					if(hit.collider != null) {
						CheckHit();
						// Zeroing the life makes the next frame take the explosion branch.
						Lifetime = 0;
						// The push grows with the skill; at level 3 it is 600 times Direction.
						if(hit.collider.GetComponent<Rigidbody>() != null)
							hit.collider.GetComponent<Rigidbody>().AddForce(Direction * GameStat.Skills[5] * 200);
					}
				}
			}
			else {
				FireballO.GetComponent<ParticleSystem>().Stop();
				Fired = false;
				Fireballs.CastExplosion(FireballT);
			}
		}
	}
	public virtual void FireballInputs(Vector3 to, float Dam) {
		Direction = to;
		Lifetime = 5;
		Damage = Dam;
		Fired = true;
	}
	public virtual void CheckHit() {
		if(hit.collider.tag == "Monster" || hit.collider.tag == "NPC" || hit.collider.tag == "Dest")
			hit.collider.gameObject.SendMessage("TakeDamage", Damage);
	}
}
