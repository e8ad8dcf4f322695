/*
 * Loads another scene when the player comes within 3 units of this zone, and after the load places
 * the player at the zone they used. Each zone numbers itself by its index among all zones and
 * stores that index in GameStat.LastEnteredDunDoor before loading. The zone that first finds the
 * player uses that index to move them, then clears it to -1.
 */
using UnityEngine;

[System.Serializable]
public  class WarpZone : MonoBehaviour{
 	 GameObject 			ThisWarpPoint;
 	 Transform 				ThisWarpPointT;
 	 GameObject 			PlayerO;
 	 Transform 				PlayerT;
public  string 				LevelToLoad = "";
public  int 				EntrNo;
private float 				Dist 			= 100;
private bool 				InClose 		= true;
private int 				Timer; 
private int 				WarpID; 
public	static int 			i;
public	static WarpZone[] 	AllVarps 		= new WarpZone[0];
public	bool 				VisitOnse;
public string[] 			LocationIsVisitedTxt= new string[2];

	 void Start(){
	// InClose starts true, so a player placed on the zone must first step out past 3 units before
	// it fires.
	InClose		= true;

	AllVarps 	= (WarpZone[])FindObjectsOfType(typeof(WarpZone));
	ThisWarpPoint 	= gameObject;
	ThisWarpPointT 	= ThisWarpPoint.transform;
	for(i =0;i < AllVarps.Length; i ++)AllVarps[i].WarpID = i;
				}

	 void Update(){
	if(PlayerO == null)
		{if(Timer > 0)Timer --; else
				{
				Timer = 10;
				PlayerO = GameObject.FindWithTag("Player");
				if(PlayerO == null)return;
				PlayerT = PlayerO.transform;
				if(GameStat.LastEnteredDunDoor != -1)PlayerO.transform.position = AllVarps[GameStat.LastEnteredDunDoor].transform.position;
				GameStat.LastEnteredDunDoor = -1;
				}	
		}else
			{
				Dist = Vector3.Distance (PlayerT.position, ThisWarpPointT.position);
				if(Dist < 3)
					{
					if(InClose == false)
						{
							if(VisitOnse == false)
							 LoadLocation();else LoadLocation();
						}
					}else InClose = false;
			}
					}

 public virtual void LoadLocation(){
		GameStat.LastEnteredDoor = EntrNo;
		GameStat.LastEnteredDunDoor = WarpID;
		Application.LoadLevel(LevelToLoad);
					}
}
