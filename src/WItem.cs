/*
 * Equips and unequips one weapon on a named bone of the character. Update retries finding the bone
 * and watches Connector.PressedItemInInventory for this item's ID. PlaceItem creates the weapon
 * under the bone on first use, toggles it after that, and records it in GameStat.WeaponInUse.
 * SendStats then passes its attack values to Connector.
 */
using UnityEngine;

[System.Serializable]
public  class WItem : MonoBehaviour
{
public 	string 		PlaceForItem;
public	GameObject	ItemPrefab;

public 	int 		ItemID;
public	int			BulletItemID;
public	ItemT		ItemType;
public	float		Damage;
public	float		Range;
public	float		AttackSpeed 			= 1;
public	int			AttackSoundID;

private int			Timer;

private	GameObject	PlaceForItemO;
private	bool		UseItem;
private	int			DownTimer;
private	GameObject	ItemO;

	void Awake(){
	GameStat.WeaponInUse = 0;
				}

	void Update(){
		// Timer runs from 10 down to 0, so FindBones runs once every 11 frames.
		if(Timer != 0)Timer --;else
			{
			FindBones();
			Timer = 10;
			}
		if(DownTimer != 0)DownTimer--;
		if(Connector.PressedItemInInventory == ItemID)
				{
				// The press is cleared first so that one press toggles the weapon only once.
				Connector.PressedItemInInventory = 0;
				PlaceItem();
				}
		}

 public virtual void FindBones(){
		if(PlaceForItem != null && PlaceForItemO == null)
			{
			PlaceForItemO =  GameObject.Find(PlaceForItem);
			// Re-equips the weapon kept in GameStat.WeaponInUse once the bone is found; PlaceItem
			// toggles, so the weapon is marked unused first.
			if(PlaceForItemO != null && GameStat.WeaponInUse == ItemID){GameStat.WeaponInUse = 0;PlaceItem();}
			}
			}
 public virtual void PlaceItem(){
		if(DownTimer == 0)
		{
			if(ItemO==null)
				{
				ItemO = Instantiate(ItemPrefab, PlaceForItemO.transform.position, PlaceForItemO.transform.rotation);
				ItemO.transform.parent = PlaceForItemO.transform;
				UseItem = true;
				}else
					{
					if(ItemO.activeInHierarchy == true)
						{
						UseItem = false;
						ItemO.SetActive(false);
						}else
							{
							UseItem = true;
							ItemO.SetActive(true);
							}
					}
		
		if(GameStat.WeaponInUse != ItemID)
			{
			GameStat.WeaponInUse = ItemID;
			SendStats(1);
			}else
				{
				GameStat.WeaponInUse = 0;
				 SendStats(0);
				}
				
		// This 20-frame cooldown, counted down in Update, blocks another toggle until it ends.
		DownTimer = 20;
		}
					}

 public virtual void SendStats(int Mode){

	if(Mode == 1)
	{
	Connector.SwitchedWaponFlag = 1;
	Connector.AttackSpeed = AttackSpeed;
	Connector.BulletItemID = BulletItemID;
	if(ItemType == ItemT.Sword)Connector.CurrentWeaponType = 1;
	if(ItemType == ItemT.Magic)Connector.CurrentWeaponType = 2;
	if(ItemType == ItemT.Pistol)Connector.CurrentWeaponType = 3;
	}
	if(Mode == 0)
	{
	// Type 0 means no weapon. SwitchedWaponFlag is raised on both equip and unequip.
	Connector.CurrentWeaponType = 0;
	Connector.SwitchedWaponFlag = 1;
	}
					}
}
