/*
 * Keeps four fixed pools of particle effects (fireballs, explosions, dust and blood), five of
 * each, in static arrays that Start fills, so the static Cast methods work only after a Start has
 * run. Each Cast call takes the slot that CurrentEffect names for its kind (0 fireball, 1
 * explosion, 2 dust, 3 blood), moves that instance, plays it and advances the slot with
 * ProssesEffect. A sixth cast of one kind reuses the first instance and restarts it, even if it is
 * still playing.
 */
using UnityEngine;
[System.Serializable]
public class Fireballs : MonoBehaviour {
	static public int EffectsAll = 5;
	/// <summary>
	/// Next slot for each kind, indexed by the EffectN values 0 to 3.
	/// </summary>
	static public int[] CurrentEffect = new int[10];
	static public GameObject[] FireBalls = new GameObject[EffectsAll];
	static public GameObject[] Explosions = new GameObject[EffectsAll];
	static public GameObject[] Dusts = new GameObject[EffectsAll];
	static public GameObject[] Bloods = new GameObject[EffectsAll];
	int EffectsAllCount;
	static public int EffectN;
	public GameObject FireBall;
	public GameObject Explosion;
	public GameObject Dust;
	public GameObject Blood;
	// Use this for initialization
	public virtual void Start() {
		EffectsAllCount = EffectsAll;
		// Counts down from 5 to 1, filling slots 4 to 0; pausing keeps each effect from playing
		// until it is cast.
		while(EffectsAllCount != 0) {
			FireBalls[EffectsAllCount - 1] = Instantiate(FireBall, Vector3.zero, Quaternion.Euler(0, 0, 0));
			FireBalls[EffectsAllCount - 1].GetComponent<ParticleSystem>().Pause();
			EffectsAllCount--;
		}
		EffectsAllCount = EffectsAll;
		while(EffectsAllCount != 0) {
			Explosions[EffectsAllCount - 1] = Instantiate(Explosion, Vector3.zero, Quaternion.Euler(0, 0, 0));
			Explosions[EffectsAllCount - 1].GetComponent<ParticleSystem>().Pause();
			EffectsAllCount--;
		}
		EffectsAllCount = EffectsAll;
		while(EffectsAllCount != 0) {
			Dusts[EffectsAllCount - 1] = Instantiate(Dust, Vector3.zero, Quaternion.Euler(0, 0, 0));
			Dusts[EffectsAllCount - 1].GetComponent<ParticleSystem>().Pause();
			EffectsAllCount--;
		}
		EffectsAllCount = EffectsAll;
		while(EffectsAllCount != 0) {
			Bloods[EffectsAllCount - 1] = Instantiate(Blood, Vector3.zero, Quaternion.Euler(0, 0, 0));
			Bloods[EffectsAllCount - 1].GetComponent<ParticleSystem>().Pause();
			EffectsAllCount--;
		}

	}
	static public void CastFireBall(Transform where, Vector3 to, float Dam) {
		EffectN = 0;
		FireBalls[CurrentEffect[EffectN]].transform.position = where.position;
		FireBalls[CurrentEffect[EffectN]].GetComponent<ParticleSystem>().Play();
		// The FireballFly on the same instance takes over its motion and damage.
		FireBalls[CurrentEffect[EffectN]].GetComponent<FireballFly>().FireballInputs(to, Dam);
		ProssesEffect(EffectN);
		// Mana cost is ten times skill 5, so level 3 costs 30.
		GameStat.PlayerMP -= GameStat.Skills[5] * 10;
	}
	static public void CastExplosion(Transform where) {
		EffectN = 1;
		Explosions[CurrentEffect[EffectN]].transform.position = where.position;
		Explosions[CurrentEffect[EffectN]].GetComponent<ParticleSystem>().Play();
		// Explosion size follows skill 5 directly.
		Explosions[CurrentEffect[EffectN]].GetComponent<ParticleSystem>().startSize = GameStat.Skills[5] * 1;
		ProssesEffect(EffectN);
	}
	static public void CastDust(Transform where) {
		EffectN = 2;
		Dusts[CurrentEffect[EffectN]].transform.position = where.position;
		Dusts[CurrentEffect[EffectN]].GetComponent<ParticleSystem>().Play();
		ProssesEffect(EffectN);
	}
	static public void CastDust(Vector3 where) {
		EffectN = 2;
		Dusts[CurrentEffect[EffectN]].transform.position = where;
		Dusts[CurrentEffect[EffectN]].GetComponent<ParticleSystem>().Play();
		ProssesEffect(EffectN);
	}
	static public void CastBlood(Transform where) {
		EffectN = 3;
		Bloods[CurrentEffect[EffectN]].transform.position = where.position;
		Bloods[CurrentEffect[EffectN]].GetComponent<ParticleSystem>().Play();
		ProssesEffect(EffectN);
	}
	static public void CastBlood(Vector3 where) {
		EffectN = 3;
		Bloods[CurrentEffect[EffectN]].transform.position = where;
		Bloods[CurrentEffect[EffectN]].GetComponent<ParticleSystem>().Play();
		ProssesEffect(EffectN);
	}
	static public void ProssesEffect(int mode) {
		// Round robin: the slot goes 0, 1, 2, 3, 4, then back to 0.
		if(CurrentEffect[mode] < EffectsAll - 1) CurrentEffect[mode] = CurrentEffect[mode] + 1;
		else CurrentEffect[mode] = 0;
	}
}
