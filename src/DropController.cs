/*
 * Pools drop objects for up to three item kinds and shows them where monsters die. Start makes
 * five hidden copies of each prefab that is set. ShowDrop maps an item ID to its slot in
 * IDOfDropS, places the next copy from that slot's pool one unit above the spot and activates it,
 * then advances a round-robin index. GetLastDrop returns the copy just shown. The pools and
 * counters are static, so every caller shares them.
 */
using UnityEngine;

[System.Serializable]
public  class DropController : MonoBehaviour
{
public static 	int			DropMassiveSize 	= 10;
public static	int			DropCountStat 		= 4;
public static	int[]		DropCount 			= new int[DropMassiveSize];
public static	int[]		IDOfDropS			= new int[DropMassiveSize];
public 	int[]				IDOfDrop			= new int[DropMassiveSize];
private int					HowManyItemsCanBe	= DropMassiveSize - 1;
public static	int			IDOfDropL;
public static   int[]		DropInstInUse 		= new int[DropMassiveSize];
public	GameObject[]		Drop				= new GameObject[DropMassiveSize];
public static	GameObject[]Drop_0				= new GameObject[DropMassiveSize + 1];
public static	GameObject[]Drop_1				= new GameObject[DropMassiveSize + 1];
public static	GameObject[]Drop_2				= new GameObject[DropMassiveSize + 1];
public static	GameObject	LastDroppedObject;
public static	int			ItemsTotal;
							
	void Awake(){
		// Arrays are references, so the static IDOfDropS and this instance's IDOfDrop become the
		// same array.
		IDOfDropS = IDOfDrop;
				}

	void Start(){
		ItemsTotal = 0;
		// Counts the nonzero IDs over all ten slots; ItemDrop picks only from the first ItemsTotal
		// slots.
		for(;HowManyItemsCanBe!=-1;HowManyItemsCanBe --)
					if(IDOfDrop[HowManyItemsCanBe] != 0 )ItemsTotal++;
		if(Drop[0]!= null)
			{DropCount[0] = DropCountStat;
				// Counts from 4 down to 0, filling pool slots 0 to 4 with five copies.
				for(;DropCount[0]!=-1;DropCount[0]--)
				{Drop_0[DropCount[0]]=Instantiate(Drop[0],new Vector3(0,0,0),Quaternion.identity);
				Drop_0[DropCount[0]].SetActive(false);}
			}
		if(Drop[1]!= null)
			{DropCount[1] = DropCountStat;
				for(;DropCount[1]!=-1;DropCount[1]--)
				{Drop_1[DropCount[1]]=Instantiate(Drop[1],new Vector3(0,0,0),Quaternion.identity);
				Drop_1[DropCount[1]].SetActive(false);}
			}
		if(Drop[2]!= null)
			{DropCount[2] = DropCountStat;
				for(;DropCount[2]!=-1;DropCount[2]--)
				{Drop_2[DropCount[2]]=Instantiate(Drop[2],new Vector3(0,0,0),Quaternion.identity);
				Drop_2[DropCount[2]].SetActive(false);}
			}
				}

public static void ShowDrop(int DTS, Vector3 Where){
	IDOfDropL = IDOfDropS.Length - 1;
	while(IDOfDropL!= -1)if(IDOfDropS[IDOfDropL] != DTS)IDOfDropL--;else{DTS = IDOfDropL;IDOfDropL=-1;}
				
	if(DTS == 0){
		Drop_0[DropInstInUse[DTS]].transform.position = new Vector3(Where.x, Where.y +1, Where.z); 
		Drop_0[DropInstInUse[DTS]].SetActive(true);
		LastDroppedObject = Drop_0[DropInstInUse[DTS]];}
	if(DTS == 1){
		Drop_1[DropInstInUse[DTS]].transform.position = new Vector3(Where.x, Where.y +1, Where.z);
		Drop_1[DropInstInUse[DTS]].SetActive(true);
		LastDroppedObject = Drop_1[DropInstInUse[DTS]];}
	if(DTS == 2){
		Drop_2[DropInstInUse[DTS]].transform.position = new Vector3(Where.x, Where.y +1, Where.z);
		Drop_2[DropInstInUse[DTS]].SetActive(true);
		LastDroppedObject = Drop_2[DropInstInUse[DTS]];}
		
		
	// The index runs 0, 1, 2, 3, 4 and then back to 0, matching the five copies, so the sixth drop
	// of a kind reuses the first copy.
	if(DropInstInUse[DTS] >= DropCountStat)DropInstInUse[DTS] = 0;
	else DropInstInUse[DTS] = DropInstInUse[DTS] + 1;
			}
public static GameObject GetLastDrop(){
	return(LastDroppedObject);
						}
}
