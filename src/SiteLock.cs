/*
 * Locks the game unless it runs on a listed site. This applies only when GameStat.TargPlatform is
 * 3, 4 or 5. Start splits Application.absoluteURL on dots and sets GameStat.GameIsLocked. It then
 * compares every segment with every non-empty AllowedSites entry, and any exact match calls
 * Unlock. If nothing matches, DeactivateIfLocked is hidden and ActivateIfLocked is shown. Unlock
 * reverses these effects, and on other platforms Start calls it directly.
 */
using UnityEngine;

[System.Serializable]
public class SiteLock : MonoBehaviour {

	public string[] AllowedSites = new string[10];

	public GameObject AdModule;
	
	private int Count;
	private int CountA;
	
	private string AdressLine;
	private string[] AdressLineSplit = new string[10];
	
	public bool DemoTrigger;
	public GameObject DeactivateIfLocked;
	public GameObject ActivateIfLocked;
	
	public virtual void Start ()
	{
	
	   bool True = true;
	   
	    	if(GameStat.TargPlatform == 3 || GameStat.TargPlatform == 4 || GameStat.TargPlatform == 5)
	    	{
	    	
	       AdressLine = Application.absoluteURL;
	       
	       // Splitting on '.' leaves the scheme attached to the first segment and any path to the
	       // last. A match therefore has to equal a whole dot-separated piece exactly.
	       AdressLineSplit = AdressLine.Split("."[0]);

           //Lock
           GameStat.GameIsLocked = true;

	       Count = AllowedSites.Length-1;
	       
	       // With DemoTrigger set, the locked state also turns on demo mode, and Unlock turns it
	       // back off.
	       if(DemoTrigger == True) GameStat.Demo = true;
	       
            // Checks all pairs of allowed entries and URL segments. Unlock can run several times,
            // but it only assigns the same fixed values.
            while(Count > -1)
            {
           	CountA = AdressLineSplit.Length-1;
            for(; CountA >-1;CountA--)
            {
                  
                // Empty allowed entries are skipped, so unused slots of the 10-entry array never
                // match an empty segment.
                if(AdressLineSplit[CountA] == AllowedSites[Count] && AllowedSites[Count] != "")
                {
                    Unlock();
                }
                    
            }
            Count--;
            }
            

	    // Still locked only if no segment matched during the loops above.
	    if(GameStat.GameIsLocked == True)
	    {
	    if(DeactivateIfLocked != null)
	    	DeactivateIfLocked.SetActive(false);
	    	        if(ActivateIfLocked != null)
	    	ActivateIfLocked.SetActive(true);
	    }  
            
	    }
	    else
	    Unlock();
	}
	
   /// <summary>
   /// Public, so other code can lift the lock directly.
   /// </summary>
   public virtual void Unlock()
   {
       bool True = true;
       
      Debug.Log("This site is ok");
      GameStat.GameIsLocked = false;
      
       if(DemoTrigger == True) GameStat.Demo = false;
      

	    if(DeactivateIfLocked != null)
	    	DeactivateIfLocked.SetActive(true);
	    	        if(ActivateIfLocked != null)
	    	ActivateIfLocked.SetActive(false);

   }
}
