/*
 * Rolls for loot once the Monster on this object reaches 0 HP, and gives the item to the player
 * who walks onto it. Update polls HP every 11 frames. DropItems rolls against ChanseToDrop and
 * shows a pooled drop for an ID from DropController's shared list. Pickup fires within 0.6 units.
 */
using UnityEngine;

[System.Serializable]
public  class ItemDrop : MonoBehaviour{
private int[]		ItemID						= new int[DropController.DropMassiveSize];
private int 		ItenToGive;
private int			RandomItemVal;
public 	int			ChanseToDrop; //procents
private	int 		Rand;

private	bool		Drop;
private	bool		ItemDropped;
private	GameObject	DroppedItemObj;

private GameObject 	MonsterObj;
private Transform   MonsterObjT;
private int			MonsterHP			= 100;

public	static	GameObject	Player;
public	static	Transform	PlayerT;
private float  				DistTP;

private	int				Couner				= 10;

public	string[]		ItemName = new string[2];

	void Start(){
	ItemID			= DropController.IDOfDropS;
	MonsterObj		= this.gameObject;
	MonsterObjT		= MonsterObj.transform;
				}

	void Update(){
		if(Player == null){Player = GameObject.FindWithTag("Player");if(Player!= null)PlayerT = Player.transform;}
		
		if(!Drop)
			if(Couner >0)Couner --; else
				{
					Couner = 10;
					MonsterHP = (int)MonsterObj.GetComponent<Monster>().MonsterHPCheck();
						if(MonsterHP <= 0)DropItems();
				}
		if(ItemDropped == true)
			{
			DistTP = Vector3.Distance (PlayerT.position, MonsterObjT.position);
			if(DistTP < 0.6f)
				{
				InventoryUP.GiveItem(1,ItenToGive,ItemName[GameStat.Lang]);
				ItemDropped=false;
				DroppedItemObj.SetActive(false);
				}
			}
				}

 public virtual void DropItems(){
	Rand = UnityEngine.Random.Range(0,100);
	// Range(0,100) returns 0 to 99, so ChanseToDrop 30 succeeds on 30 of 100 rolls.
	if(ChanseToDrop > Rand)
		{
		// Only indices below ItemsTotal can be picked, so the nonzero IDs need to sit at the front
		// of the list.
		RandomItemVal = UnityEngine.Random.Range(0,DropController.ItemsTotal);
		ItenToGive = ItemID[RandomItemVal];
		Debug.Log(DropController.ItemsTotal + " Drop "+ ItenToGive);
		DropController.ShowDrop(ItenToGive, this.transform.position);
		ItemDropped = true;
		DroppedItemObj = DropController.GetLastDrop();
		}
	// Drop is set whether or not the roll succeeds, so HP stops being polled and the roll happens
	// only once.
	Drop = true;
				}
}
