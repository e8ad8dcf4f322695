/*
 * Runs the in-game clock and the time scale. Update counts SecondsInOneMinute real seconds per
 * game minute and rolls minutes into NextHour and hours into days. It also moves the sun and
 * changes the light intensity with the hour. Within each Update, the speed-up, conversation and
 * showing rules call TimeSet in order, so later calls in the same frame win. TimeSet is the one
 * place that sets Time.timeScale together with GameStat.TimeStat.
 */
using UnityEngine;
using System;

[System.Serializable]
public class TimeC : MonoBehaviour {
	
	/// <summary>
	/// Game minutes of fast-forward left. While it is above 0, time runs at SpeedUpTimeRate, and
	/// each game minute takes one off.
	/// </summary>
	[System.NonSerialized]public static int TimeSpeedup;
	[System.NonSerialized]public static int SpeedUpTimeRate = 50;

	public int StartTime = 10;
	public float SecondsInOneMinute = 60;
	[System.NonSerialized]public static float NextMin;
	public bool StaticTime;
	
	private Light Sun;
	
	/// <summary>
	/// Light level, kept between 0.1 (night) and 1 (day).
	/// </summary>
	private float LightInt = 1;
	private Transform SunT;
	private float SunPos;
	
	[System.NonSerialized]public static bool PausedAtStart;

	// Use this for initialization
	public virtual void  Start () {
	
	GameStat.CurHours = StartTime;
	
		// Hours 5 through 20 start at full light, and all other hours at night light.
		if(GameStat.CurHours > 4 && GameStat.CurHours < 21)
		LightInt = 1;
		else
		LightInt = 0.1f;

		//GetWorldVars
		if(RenderSettings.sun != null)
	    SunT = RenderSettings.sun.gameObject.transform;
	    Sun = RenderSettings.sun;
	    
		// Maps the hour to sun pitch at 15 degrees per hour: 6:00 gives 0 and 14:00 gives 120.
		SunPos = (GameStat.CurHours-6)*15;

	    if(PausedAtStart == true)
        TimeSet(0);
        else
        TimeSet(1);

		GameStat.CurMins = Mathf.Clamp(GameStat.CurMins, 0, 59);
		
		NextMin = SecondsInOneMinute;
		
		// Game minutes per real minute: SecondsInOneMinute 60 gives 1, and 30 gives 2. Sun and
		// light changes are scaled by it.
		GameStat.TimeModifer = 60/SecondsInOneMinute;
	}
	
	// Update is called once per frame
	public virtual void  Update () {
	
	if(!StaticTime)
	{
	//Timer
	if(NextMin > 0)
	NextMin -= 1*Time.deltaTime;
	else
	{
	NextMin = SecondsInOneMinute;
	
	if(GameStat.CurMins < 59)
	{
	    GameStat.CurMins ++;
	    
	    if(TimeSpeedup > 0) TimeSpeedup --;
	}
	else
	{
	    GameStat.CurMins = 0;
	    NextHour();
	    if(TimeSpeedup > 0) TimeSpeedup --;
	}

	}
	
	// NextHour can raise the hour to 24. This wraps it to 0 and advances the day, so 23:59 becomes
	// 0:00 of the next day.
	if(GameStat.CurHours > 23)
	{
	    GameStat.CurHours = GameStat.CurHours - 24;
	    GameStat.Day ++;
	}
	}
	
	// Speed-up is restored to normal time only if TimeStat is still 2. A pause set elsewhere is
	// not overwritten here.
	if(TimeSpeedup > 0) TimeSet(2);
	else
	if(GameStat.TimeStat == 2)  TimeSet(1);

	// With no conversation, normal time resumes once speed-up ends and nothing is showing. During
	// a conversation, time pauses unless the conversation state equals GameStat.ActionCon.
	if(GameStat.ConvState == 0)
	{
	if(TimeSpeedup == 0 && GameStat.Showing == false)
	TimeSet(1);
	}
	else
	if(GameStat.ActionCon != GameStat.ConvState) TimeSet(0);

	//Redact Sun
	if(Sun != null)
	{
	     Sun.intensity = LightInt;
		 SunT.rotation = Quaternion.Euler(SunPos, 0, 0);
	}

	RenderSettings.ambientIntensity = LightInt+0.1f;
	
	    // Outside hours 5 to 20 the sun is held at -25 degrees instead of being advanced.
	    if (GameStat.CurHours > 4 && GameStat.CurHours < 21)
		SunPos += 0.0041f*GameStat.TimeModifer*Time.deltaTime;
		else
		SunPos = -25;
		
		    // From 18:00 the light fades slowly toward 0.1. Between 6:00 and 15:59 it rises toward
		    // 1.
		    if (GameStat.CurHours >17 && LightInt > 0.1f)
		LightInt -= 0.00002f*GameStat.TimeModifer*Time.deltaTime;
		   
		   if (GameStat.CurHours <16 && GameStat.CurHours > 5 && LightInt < 1)
		if(LightInt < 1)
		LightInt += 0.00002f*GameStat.TimeModifer*Time.deltaTime;
	}
	
	public virtual void  NextHour (){
	
	if(GameStat.CurHours < 24)
	GameStat.CurHours ++;
	else
	GameStat.CurHours = 0;
	
	// Skybox exposure follows the light level once per game hour.
	if(RenderSettings.skybox != null)
	RenderSettings.skybox.SetFloat("_Exposure",  LightInt);
	}
	
	/// <summary>
	/// 0 pauses, 1 sets normal speed and 2 sets SpeedUpTimeRate. Any other value changes nothing.
	/// </summary>
	public static void TimeSet( int Set ){
				
				if(Set == 0)
				{
				Time.timeScale = 0;
				GameStat.TimeStat = 0;
				}
				if(Set == 1)
				{
				Time.timeScale = 1;
				GameStat.TimeStat = 1;
				}
				
				if(Set == 2)
				{
				Time.timeScale = SpeedUpTimeRate;
				GameStat.TimeStat = 2;
				}
				}
                
	   public static void PauseC ()
	   {
	   // Toggles between paused and normal speed, and does nothing while speed-up is running.
	   if(GameStat.TimeStat != 2)
	   {
	       if(GameStat.TimeStat == 0) TimeSet(1);
	       else TimeSet(0);
	   }
	   }
	   
        //Reset
    public virtual void Reset ()
	{
	    // Unity calls Reset when the component is reset in the editor. It puts the clock at 14:00
	    // on day 1.
	    GameStat.CurMins = 0;
	    GameStat.CurHours = 14;
	    GameStat.Day = 1;
	}
}
