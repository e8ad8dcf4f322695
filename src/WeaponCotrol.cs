/*
 * Runs the player's weapons from the shared GameStat inventory. Each frame, Update shows only the
 * entry whose ItemID equals GameStat.WeaponInUse, sets the button-hide flags and counts down the
 * reload and change timers. While a weapon is held, it routes button presses to Shoot or
 * ChangeWeapon. Every 26th frame it also picks a weapon again when none is held, counts owned
 * weapons and recomputes the list index.
 */
using UnityEngine;
using System;

public class WeaponCotrol : MonoBehaviour
{
	public GameObject PlayerInteractor;
	AudioSource SoundSource;
	public GameObject MuzzleFlash;
	ParticleSystem ShotParticle;
	
	
	[Serializable]
	public class AllWeapons
	{
		public enum ModeWep
		{
			RangedWeapon = 0,
			CloseCombat = 1,
			SendMsg = 2
		}
		public GameObject SceneObject;
		public ModeWep WeaponMode;
		public AudioClip AttackSound;
		public AudioClip ReloadSound;
		public int ItemID;
		public GameObject Hands;
		public int ClipCapacity;
		public int HitDamage;
		public float ReloadTime;
		public int AmmoItems;
		[HideInInspector]
		public Animator PistolAnim;
		[HideInInspector]
		public Animator HandsAnim;
		public string SendMsg = "";
	}
	/// <summary>
	/// Entries are tied to inventory by ItemID: GameStat.Item at that index is how many the player
	/// owns, and AmmoItems indexes the ammo count the same way.
	/// </summary>
	public AllWeapons[] Weapons = new AllWeapons[100];
	int Count;
	int BulletsToFull;
	int Delay;
	float ReloadTimeCount;
	float ChangeTimeCount;
	
	//Control
	bool WeaponSelected;
	int WeaponUsing;
	int WeaponInList;
	int WeaponsHave;
	int WeaponsListed;
	bool WeaponIsUsing;
	
	Rect CentralPoint;
	Rect StatsPoint;
	// Use this for initialization
	void Start ()
	{
		SoundSource = gameObject.AddComponent<AudioSource>();
		
		if (MuzzleFlash!=null)
		{
			ShotParticle = MuzzleFlash.GetComponent<ParticleSystem>();
			ShotParticle.Stop();
		}
		
		InitWeapon();
		WeaponSelected = false;
		RiseWeapon();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Resetting State to 0 here, before any attack sets it to 1 later in this frame, makes a
		// shot's State last only until the next frame.
		if (Weapons[WeaponUsing].PistolAnim != null)
		{
			if (Weapons[WeaponUsing].PistolAnim.isInitialized)
			{
				Weapons[WeaponUsing].PistolAnim.SetInteger("State", 0);
			}
		}
		
		if (Delay > 0) {Delay--;} else
		{
		Delay = 25;
		
		CentralPoint = new Rect(Screen.width*0.5f, Screen.height*0.5f, Screen.width*0.1f, Screen.width*0.05f);
		StatsPoint = new Rect(Screen.width*0.55f, Screen.height*0.55f, Screen.width*0.1f, Screen.width*0.05f);
		
		if (GameStat.WeaponInUse == 0) {RiseWeapon();}
		
		WeapCount();
		CheckWeapon();
		WeaponIsUsing = false;
		}
		
		// With no weapon in use both flags are set; otherwise flag 1 is cleared only when
		// WeapCount found more than one owned weapon.
		if (GameStat.WeaponInUse == 0) 
		{
			GameStat.ButtonHide[0] = true;
			GameStat.ButtonHide[1] = true;
		}
		else
		{
			GameStat.ButtonHide[0] = false;
			if (WeaponsHave > 1) {GameStat.ButtonHide[1] = false;}
			else {GameStat.ButtonHide[1] = true;}
		}
		
		if (ReloadTimeCount > 0f) {ReloadTimeCount = ReloadTimeCount-1*Time.deltaTime;}
		if (ChangeTimeCount > 0f) {ChangeTimeCount = ChangeTimeCount-1*Time.deltaTime;}
		
		Count = Weapons.Length - 1;
		while (Count != -1)
		{
			if (Weapons[Count].SceneObject != null)
			{
				if (Weapons[Count].ItemID == GameStat.WeaponInUse)
				{
					WeaponUsing = Count;
					WeaponInList = Count;
					WeaponIsUsing = true;
					Weapons[Count].Hands.SetActive(true);
					Weapons[Count].SceneObject.SetActive(true);
					// WeaponSelected makes a newly shown weapon reload once; Start and
					// ChangeWeapon clear it, and ChangeWeapon also empties the clip first.
					if (!WeaponSelected) {WeaponSelected = true; Reload(Count);}
				}
				else
				{
					Weapons[Count].SceneObject.SetActive(false);
					Weapons[Count].Hands.SetActive(false);
				}
			}
			Count--;
		}
		
		if (GameStat.WeaponInUse != 0)
		{
			if (GameStat.ButtonPressed[0]) {Shoot();}
			if (GameStat.ButtonPressed[1]) {ChangeWeapon();}
		}
	}
	void Shoot()
		{
			// Attacks run only when ConvState is 0, Showing is false and the reload timer has run
			// out; the weapon's mode then picks the attack path.
			if (GameStat.ConvState == 0 && GameStat.Showing == false && ReloadTimeCount <= 0f)
			{
				if (Weapons[WeaponInList].WeaponMode == AllWeapons.ModeWep.RangedWeapon) {RangedAttack();}
				if (Weapons[WeaponInList].WeaponMode == AllWeapons.ModeWep.CloseCombat) {CloseCombat();}
				if (Weapons[WeaponInList].WeaponMode == AllWeapons.ModeWep.SendMsg) {CallMsg();}
			}
		}
	
	void CallMsg()
	{
		if (Weapons[WeaponUsing].AttackSound != null)
		{
			SoundSource.clip = Weapons[WeaponUsing].AttackSound;
			SoundSource.Play();
		}
		ReloadTimeCount = Weapons[WeaponUsing].ReloadTime;
		PlayerInteractor.SendMessage(Weapons[WeaponInList].SendMsg);
	}
	void RangedAttack()
	{
		// A shot needs a round in the clip and a positive ammo item count, and both drop by one,
		// so loaded rounds remain part of the ammo owned; if either is empty, the shot becomes a
		// reload.
		if (GameStat.ShootsInWeapon > 0 && GameStat.Item[Weapons[WeaponInList].AmmoItems] > 0)
		{
			GameStat.ShootsInWeapon--;
			GameStat.Item[Weapons[WeaponInList].AmmoItems]--;
			if (Weapons[WeaponUsing].AttackSound != null)
			{
				SoundSource.clip = Weapons[WeaponUsing].AttackSound;
				SoundSource.Play();
			}
			
			if (ShotParticle != null) {ShotParticle.Play();}
			if (Weapons[WeaponUsing].PistolAnim != null) {Weapons[WeaponUsing].PistolAnim.SetInteger("State", 1);}
			ReloadTimeCount = Weapons[WeaponUsing].ReloadTime;
			PlayerInteractor.SendMessage("Shoot", Weapons[WeaponInList].HitDamage);
		}
		else {Reload(WeaponUsing);}
	}
	void CloseCombat()
	{
		GameStat.EventID = 10017;
		Weapons[WeaponUsing].HandsAnim.SetInteger("State", 1);
		PlayerInteractor.SendMessage("CloseCombat", Weapons[WeaponInList].HitDamage);
		ReloadTimeCount = Weapons[WeaponUsing].ReloadTime;
	}
	void Reload(int Type)
	{
		// Blocks attacks for twice the current weapon's ReloadTime, while the clip capacity comes
		// from the Type entry.
		ReloadTimeCount = Weapons[WeaponUsing].ReloadTime*2;
		
		if (Weapons[WeaponUsing].ReloadSound != null)
		{
			SoundSource.clip = Weapons[WeaponUsing].ReloadSound;
			SoundSource.Play();
		}
		
		if (GameStat.Item[Weapons[WeaponInList].AmmoItems] > 0)
		{
				// Example: capacity 6, 2 loaded, 4 ammo owned; 4 is less than 6, so the clip becomes
				// 4, as the loaded rounds are part of the ammo owned.
				BulletsToFull = Weapons[Type].ClipCapacity - GameStat.ShootsInWeapon;
				if (GameStat.Item[Weapons[WeaponInList].AmmoItems] < Weapons[Type].ClipCapacity)
				{
					GameStat.ShootsInWeapon = GameStat.Item[Weapons[WeaponInList].AmmoItems];
				}
				else
				if (GameStat.Item[Weapons[WeaponInList].AmmoItems] >= BulletsToFull)
				{
					// Reached when owned ammo is at least the capacity; e.g. capacity 6 with 10
					// owned loads a full 6.
					GameStat.ShootsInWeapon = Weapons[Type].ClipCapacity;
				}
		}
	}
	void ChangeWeapon()
	{
		if (ChangeTimeCount <= 0f)
		{
		ChangeTimeCount = 0.5f;
		GameStat.ShootsInWeapon = 0;
		WeaponSelected = false;
		// Steps forward to the first later entry whose item is owned and selects it, falling back
		// to RiseWeapon when none is found or the index is already at WeaponsListed; e.g. index 0,
		// WeaponsListed 3, entry 1 unowned and entry 2 owned selects entry 2.
		if (WeaponInList < WeaponsListed) 
		{
			Count = WeaponInList;
			while (Count != WeaponsListed)
			{
				if (GameStat.Item[Weapons[(Count+1)].ItemID] > 0) 
				{
					GameStat.WeaponInUse = Weapons[(Count+1)].ItemID;
					Count = WeaponsListed;
				}
				else 
				{
					Count++;
					if (Count == WeaponsListed) 
					{RiseWeapon();}
				} 
			}
		}
		else 
		{
			RiseWeapon();
		}
		}
	}
	/// <summary>
	/// Scans from the last entry down, so when several weapons are owned the lowest index wins;
	/// with none owned, WeaponInUse is left unchanged.
	/// </summary>
	void RiseWeapon()
	{
		Count = Weapons.Length-1;
		while (Count != -1)
		{
			if (Weapons[Count] != null)
			{
				if (GameStat.Item[Weapons[Count].ItemID] > 0) 
				{
					GameStat.WeaponInUse = Weapons[Count].ItemID;
				}
			}
			Count--;
		}
	}
	/// <summary>
	/// The lowest index with a matching ItemID wins; with no match, WeaponInList stays 0.
	/// </summary>
	void CheckWeapon()
	{
		WeaponInList = 0;
		Count = Weapons.Length-1;
		while (Count != -1)
		{
			if (Weapons[Count].ItemID == GameStat.WeaponInUse) 
			{
				WeaponInList = Count;
			}
			Count--;
		}
	}
	void InitWeapon()
	{
		Count = Weapons.Length - 1;
		WeaponsListed = 0;
		while (Count != -1)
		{
			if (Weapons[Count].SceneObject != null)
			{
				WeaponsListed++;
				if (Weapons[Count].Hands != null) {Weapons[Count].HandsAnim = Weapons[Count].Hands.GetComponent<Animator>();}
				if (Weapons[Count].SceneObject.GetComponent<Animator>()!=null) {Weapons[Count].PistolAnim = Weapons[Count].SceneObject.GetComponent<Animator>();}
				
			}
			Count--;
		}
	}
	/// <summary>
	/// Also switches to a freshly taken weapon: a LastTakenItem that matches an entry's ItemID
	/// becomes WeaponInUse and is reset to 0, so the switch happens once per pickup.
	/// </summary>
	void WeapCount()
	{
		Count = Weapons.Length - 1;
		WeaponsHave = 0;
		while (Count != -1)
		{
			if (GameStat.Item[Weapons[Count].ItemID] > 0) 
			{
				WeaponsHave++;
			}
			
			if (GameStat.LastTakenItem == Weapons[Count].ItemID && GameStat.LastTakenItem != 0)
			{
				GameStat.WeaponInUse = GameStat.LastTakenItem;
				GameStat.LastTakenItem = 0;
			}
			Count--;
		}
	}
}
