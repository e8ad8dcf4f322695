/*
 * Spawns monsters at this point while the player is farther than MinDistance, at most one per
 * Timer seconds, and takes each spawn from the shared GameStat.MaxMonsters budget. When an
 * alternative monster is set, it spawns on about half the rolls. With StartRespAlternAfterQuest
 * set, it spawns only once the chosen quest reaches TargetQuestState.
 */
using UnityEngine;

[System.Serializable]
public  class Respavner : MonoBehaviour {
	 	GameObject			RespO;
	 	Transform			RespT;
		GameObject			Cube;
		
	 	GameObject			PlayerO;
	 	Transform			PlayerT;

	 	float				DistRtoP;
public	float				MinDistance 			= 10;
public	float				Timer;
private	bool				CanResp;
private float				TimerP;
public 	GameObject			Monster;
public GameObject			AlternativeMonster;
private bool				SpawnAlternative;
private int					Rand;
public bool 				StartRespAlternAfterQuest;
public int					QuestID;
public int					TargetQuestState;

	 void Start(){
		Cube = transform.GetChild(0).gameObject;
		Destroy(Cube);
		TimerP = Timer;
		RespO 	= this.gameObject;
		RespT 	= RespO.transform;
		
		PlayerO	= GameObject.FindWithTag("Player");
		// A Player-tagged object must exist when Start runs, because PlayerT is read every frame.
		PlayerT = PlayerO.transform;
		if(AlternativeMonster != null)SpawnAlternative = true;
				}

	 void Update(){
		if(TimerP > 0)
			TimerP -= 1 * Time.deltaTime;else if(CanResp == false)CanResp = true;
			
		DistRtoP = Vector3.Distance(PlayerT.position , RespT.position);
		if(DistRtoP > MinDistance)
			{
			if(CanResp == true && GameStat.MaxMonsters > 0)
			{
			CanResp = false;
			TimerP = Timer;
			GameStat.MaxMonsters --;
			if(SpawnAlternative == false)Spawn(1);
			if(SpawnAlternative == true)
				if(!StartRespAlternAfterQuest)
				{
				Rand = Random.Range(0,100);
				// Rand>50 holds for 51 to 99, so the main monster gets 49 of 100 rolls and the
				// alternative gets 51.
				if(Rand>50)Spawn(1);else Spawn(2);
				}else
					{
					if(GameStat.mainQuest[QuestID] >= TargetQuestState)
						{
						Rand = Random.Range(0,100);
						if(Rand>50)Spawn(1);else Spawn(2);
						}else Spawn(1);
					}
			}
			}
					}

 public virtual void Spawn(int MonsterR){
	if(MonsterR == 1)Instantiate(this.Monster, RespT.position, RespT.rotation);
	if(MonsterR == 2)Instantiate(AlternativeMonster, RespT.position, RespT.rotation);
					}
}
