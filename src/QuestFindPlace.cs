/*
 * Completes a location quest when the player comes within Distance of this object. Each frame
 * until completion, Update measures the distance to GameStat.PlayerT. In AllOnce mode the first
 * approach writes the quest value and conversation state, then stops further checks. In ConvAlways
 * mode the conversation state is set every frame while in range, and the quest is never marked
 * complete.
 */
using UnityEngine;

[System.Serializable]
public class QuestFindPlace : MonoBehaviour {
	
	public int Distance = 5;

	public int IDOfQuest = 0;
	public int SetQuestValue = 1;
	[System.NonSerialized]public static bool QuestComplited;
	public int SetConvState = 0;
	
	public FQMd Mode;
	
	private GameObject ThisOb;
	private Transform ThisObT;
	
	private float RangeTO;
	
	public virtual void Awake () 
	{
	    // Reset in Awake because the flag is static and would otherwise keep the last scene's
	    // value.
	    QuestComplited = false;
	}

	// Use this for initialization
	public virtual void  Start () {
	
	ThisOb = gameObject;
	ThisObT = ThisOb.transform;
	}
	
	// Update is called once per frame
	public virtual void  Update () {
	
	if(!QuestComplited)
	{

	    RangeTO = Vector3.Distance(ThisObT.position, GameStat.PlayerT.position);
	 
	    // Strict comparison: with Distance 5, a player exactly 5 units away does not trigger.
	    if(RangeTO < Distance) 
	    {
	        if(Mode == FQMd.AllOnce)
	        {

	        GameStat.mainQuest[IDOfQuest] = SetQuestValue;
	        GameStat.ConvState = SetConvState;
	        // Setting this ends all distance checks, because Update skips everything once it is
	        // true.
	        QuestComplited = true;
	        }
	        
	        if(Mode == FQMd.ConvAlways)
	        GameStat.ConvState = SetConvState;
	    }
	 }
	}
	
	public static bool QuestCheck()
	{
	    return QuestComplited;
	}
}
