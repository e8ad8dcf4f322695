/*
 * Tracks an item-collection quest through static state shared by every instance. Update turns each
 * matching pickup reported in GameStat.LastTakenItem into a count. When the count equals the
 * target, Update writes SetQestStateIfComplited into GameStat.mainQuest[QestID]. OnGUI shows the
 * item portrait and a "collected/target" counter while the quest is active. InitQ activates the
 * quest, either from Start when ActiveAtStart is set or when called by other code.
 */
using UnityEngine;

[System.Serializable]
public class QuestFindItem : MonoBehaviour {

	public int ItemID = 0;
	public Texture2D ItemPortrait;
	private Rect PortraitR;
	private Rect CounterR;
	public int NowManyItemsToCollect;
	/// <summary>
	/// Static, so every QuestFindItem in the scene reads and writes one shared counter; Start sets
	/// it back to 0.
	/// </summary>
	[System.NonSerialized]public static int CollectedItems;
	public bool ActiveAtStart = false;
	
	public int QestID = 0;
	public int SetQestStateIfComplited = 0;
	
	[System.NonSerialized]public static bool QestIsActive;
	[System.NonSerialized]public static bool QuestComplited;
	
	private int ItemsAtBeginning;

	// Use this for initialization
	public virtual void  Start () {
	
		// Start resets the shared flags, so the component that starts last decides the initial
		// state.
		QuestComplited = false;
		CollectedItems = 0;
		
		if(ActiveAtStart == true) InitQ();
		else
		QestIsActive = false;
	
		// The portrait and counter rects are computed once from the screen size at start, each 7%
		// of screen width square.
		PortraitR = new Rect (Screen.width*0.8f,Screen.height*0.2f,Screen.width*0.07f,Screen.width*0.07f);
		CounterR = new Rect (Screen.width*0.9f,Screen.height*0.2f,Screen.width*0.07f,Screen.width*0.07f);
	}
	
	// Update is called once per frame
	public virtual void  Update () {
	
	    // This is an exact equality test, so a target of 0 completes on the first frame. The check
	    // runs before this frame's pickup is counted, so completion is seen one frame after the
	    // last item.
	    if(!QuestComplited && NowManyItemsToCollect == CollectedItems)
	    {
	        QuestComplited = true;
	        Debug.Log("Quest: Quest complited.");
	        GameStat.mainQuest[QestID] = SetQestStateIfComplited;
	    }
	    
	    // Zero means no pending pickup. Resetting LastTakenItem to 0 consumes the event, so one
	    // pickup is counted once.
	    if(GameStat.LastTakenItem == ItemID && GameStat.LastTakenItem != 0)
	    {
	        GameStat.LastTakenItem = 0;
	        
	        CollectedItems ++;
	    }
	}
	
	public virtual void OnGUI ()
	{
	 
	    if(QestIsActive == true)
	    {
	        GUI.DrawTexture(PortraitR, ItemPortrait);
	    
	        // For example, 3 collected of 5 shows "3/5".
	        GUI.Label(CounterR, CollectedItems + "/" + NowManyItemsToCollect, UMStats.IMG);
	    }
	}
	
	public virtual void  InitQ (){
	
		QestIsActive = true;
	
		// Only stores what InventoryUP.CheckItem(20) returns. No other shown code reads it.
		ItemsAtBeginning = InventoryUP.CheckItem (20);
	}
	
    public static bool QuestCheck()
    {
        return QuestComplited;
    }
}
