/*
 * Counts kills of monsters with one name and completes a quest at a target count. Update polls
 * CheckMonsters about every 2.5 seconds of scaled time. CheckMonsters rebuilds
 * GameStat.KilledMonsters from Connector.MonsterKilled. When the count reaches
 * NowManyMonstersToKill, the quest is marked complete and SetQestStateIfComplited is written to
 * GameStat.mainQuest[QestID]. With MonsterCountWithoutQuest set, the quest starts out complete and
 * the component only keeps counting for display.
 */
using UnityEngine;

[System.Serializable]
public class QuestKillMonsters : MonoBehaviour {

	/// <summary>
	/// When true, Start marks the quest complete at once, and OnGUI shows the plain count without a
	/// target.
	/// </summary>
	public bool MonsterCountWithoutQuest;

	//str   
	public bool Hidden;
	public string MonsterName = "";
	GameObject[] Monsters;
	
	//GUI
	public Texture2D MonsterPortrait;
	private Rect MonsterPortraitR;
	private Rect MonsterCounterR;
	
	//Quest Settings
	public int NowManyMonstersToKill;
	public bool ActiveAtStart;
	
	public int QestID = 0;
	public int SetQestStateIfComplited = 0;
	
	/// <summary>
	/// Countdown between polls. It starts at 0, so the first Update polls immediately.
	/// </summary>
	private float MonsterCheck;
	
	[System.NonSerialized]public static bool QestIsActive;
	[System.NonSerialized]public static bool QuestComplited;

	// Use this for initialization
	public virtual void  Start () {
	
        //Quest Main Options
	    if(MonsterCountWithoutQuest == false)
		QuestComplited = false;
		else
		QuestComplited = true;
		
		// QestIsActive is static, so the last instance to start decides whether the shared counter
		// UI is drawn.
		if(ActiveAtStart == true)
		QestIsActive = true;
		else
		QestIsActive = false;
		
	 //Quest UI
	 MonsterPortraitR = new Rect (Screen.width*0.8f,Screen.height*0.2f,Screen.width*0.07f,Screen.width*0.07f);
	 MonsterCounterR = new Rect (Screen.width*0.9f,Screen.height*0.2f,Screen.width*0.07f,Screen.width*0.07f);
		

	}
	
	// Update is called once per frame
	public virtual void  Update () {
	
	if(!QuestComplited)
		{
	    // The timer resets to 2 and drops 0.8 per second, so a poll happens about every 2.5
	    // seconds. It uses Time.deltaTime, so it pauses with a time scale of 0.
	    if(MonsterCheck > 0) MonsterCheck -= 0.8f*Time.deltaTime;
	    else
	    {
	    CheckMonsters();
	    MonsterCheck = 2;
	    }
	    
	    // Uses <=, so a count that overshoots the target still completes.
	    if(NowManyMonstersToKill <= GameStat.KilledMonsters)
	    {
	        QuestComplited = true;
	        Debug.Log("Quest: Quest complited.");
	        GameStat.mainQuest[QestID] = SetQestStateIfComplited;
	    }
	    }
	    else
	    {
	    // The quest is already complete here. Polling continues only in count-only mode, so the
	    // counter keeps updating.
	    if(MonsterCountWithoutQuest == true)
	    {
	    if(MonsterCheck > 0) MonsterCheck -= 0.8f*Time.deltaTime;
	    else
	    {
	    CheckMonsters();
	    MonsterCheck = 2;
	    }
	    }
	    }
	}
	
	public virtual void CheckMonsters ()
	 {

	Monsters = GameObject.FindGameObjectsWithTag("Monster");
	    	
	    	   if(Monsters == null)
	    	   {
	    	     Debug.Log("Quest: There is no objects tagged as Monster.");
	    	   }
	    	   else
	    	   {
	    	   
	    	    // Zeroed before the messages. The kill count then comes only from the responses of
	    	    // this pass.
	    	    Connector.MonsterKilled = 0;
				
				for(int I = 0;I<Monsters.Length;I++)
	    	   {
	    	   // Only objects whose Monster component's MonsterName[0] equals this quest's
	    	   // MonsterName receive the message. Each Monster-tagged object must have a Monster
	    	   // component for GetComponent to return one.
	    	   if(Monsters[I].GetComponent<Monster>().MonsterName[0] == MonsterName)
	    	   Monsters[I].SendMessage("MonsterCheck");
	    	   }
	    	   
	    	   // SendMessage runs the receivers synchronously, so Connector.MonsterKilled holds
	    	   // this pass's total here.
	    	   GameStat.KilledMonsters = Connector.MonsterKilled;
	    	   
	    	   Connector.MonsterKilled = 0;
	    	   
	    	   }
	 }
	 
	    public virtual void OnGUI ()
	{
	 
	    if(QestIsActive == true && Hidden == false)
	    {
	        GUI.DrawTexture(MonsterPortraitR, MonsterPortrait);
	        
	        if(MonsterCountWithoutQuest == false)
	    	GUI.Label(MonsterCounterR, GameStat.KilledMonsters + "/" + NowManyMonstersToKill, UMStats.IMG);
	    	else
	    	GUI.Label(MonsterCounterR, GameStat.KilledMonsters + "", UMStats.IMG);
	    }
	}
	
	 /// <summary>
	 /// Clears the shared active flag, which hides the counter for every instance.
	 /// </summary>
	 public virtual void OnDisable ()
	{
	  QestIsActive = false;
	}
	
    public static bool QuestCheck()
    {
        return QuestComplited;
    }
}
