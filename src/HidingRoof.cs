/*
 * Hides the roof mesh, which is the first child's renderer, while the tagged player is close and
 * shows it when the player is farther away.
 */
using UnityEngine;
[System.Serializable]
public class HidingRoof : MonoBehaviour {
	GameObject ThisRoof;
	Transform ThisRoofT;
	GameObject Player;
	Transform PlayerT;
	int Dist;
	int Timer;
	MeshRenderer MeshRe;
	public HidingRoof() {
		Dist = 20;
		Timer = 10;
	}
	public virtual void Start() {
		ThisRoof = this.gameObject;
		ThisRoofT = ThisRoof.transform;
		MeshRe = ThisRoofT.GetChild(0).GetComponent<MeshRenderer>();
	}
	public virtual void Update() {
		if(Player == null ) {
			// The search runs every 11th frame until the player is found; until then Dist stays
			// 20, so the roof stays hidden.
			if(Timer != 0) Timer--;
			else {
				Timer = 10;
				Player = GameObject.FindWithTag("Player");
				if(Player != null)
					PlayerT = Player.transform;
			}
		}
		else {
			// Truncation means a distance of 20.9 units still hides the roof, while 21 shows it.
			Dist = (int)Vector3.Distance(PlayerT.position, ThisRoofT.position);
		}
		if(Dist > 20) MeshRe.enabled = true;
		else MeshRe.enabled = false;
	}
}
