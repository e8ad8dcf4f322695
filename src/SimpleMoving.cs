/*
 * Drives one of four motions for this object, chosen by Move. FlyAround orbits
 * ObjectToRotateAround about the world up axis. Popup starts 5 units lower and eases back to its
 * placed position. Rotation spins about local forward, with speed ramping toward RotateAroundSpeed
 * while On is true and back to 0 when it is false. LookAtPlayer keeps facing the object tagged
 * "Player". Trigger flips On, with a 100-frame cooldown.
 */
using UnityEngine;

[System.Serializable]
public class SimpleMoving : MonoBehaviour {

	public GameObject ObjectToRotateAround;
	private Transform OTRAT;
	/// <summary>
	/// Popup's target position, captured in Awake before the object is lowered.
	/// </summary>
	private Vector3 InitT;
	
	public float RotateAroundSpeed;
	/// <summary>
	/// Current spin speed in degrees per second for Rotation mode. It ramps toward
	/// RotateAroundSpeed, not straight to it.
	/// </summary>
	private float StartRotTime;

	public bool On = true;
	/// <summary>
	/// Frames left before Trigger responds again. Update decrements it once per frame.
	/// </summary>
	private int CollDown;
	
	private GameObject Player;
	private Transform PlayerT;
	
	private Transform ThisTransform;
	
	public Motion Move;
	
	public virtual void Awake ()
	{
	    if(ObjectToRotateAround != null)
        OTRAT = ObjectToRotateAround.transform;
        
        ThisTransform = transform;
        
	    // Popup hides the object 5 units below its placed height. Update then moves it back up.
	    if(Move == Motion.Popup )
	    {
	    InitT = ThisTransform.position;
	    Vector3 LoweredPos = ThisTransform.position;
	    LoweredPos.y = ThisTransform.position.y-5;
	    ThisTransform.position = LoweredPos;
	    }
	    
	    if(Move == Motion.LookAtPlayer)
	    {
	    Player = GameObject.FindWithTag("Player");
	    PlayerT = Player.transform;
	    }
	}
	
	public virtual void  Update (){
	
	if(Move == Motion.FlyAround)
	    ThisTransform.RotateAround(OTRAT.position, Vector3.up, RotateAroundSpeed * Time.deltaTime);
	if(Move == Motion.Popup)
	    ThisTransform.position = Vector3.Lerp(ThisTransform.position, InitT, RotateAroundSpeed*Time.deltaTime);
	if(Move == Motion.Rotation)
	    ThisTransform.Rotate(Vector3.forward*StartRotTime*Time.deltaTime);
	if(Move == Motion.LookAtPlayer)
	    ThisTransform.LookAt(PlayerT);
	    
	    //CallDown
	    if(On == true && Move == Motion.Rotation && StartRotTime < RotateAroundSpeed)
	    StartRotTime += 10*Time.deltaTime;
	    
	    if(On == false && Move == Motion.Rotation && StartRotTime > 0)
	    StartRotTime -= 10*Time.deltaTime;
	    
	    if(CollDown != 0)
	    CollDown --;
	}
	
	public virtual void  Trigger (){

	if(CollDown == 0)
	{
	
	if(On == true)
	On = false;
	else
	On = true;
	
	// 100 frames of cooldown, so rapid repeated calls toggle only once.
	CollDown = 100;
	}
	}
}
