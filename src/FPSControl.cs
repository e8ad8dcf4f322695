/*
 * Moves a CharacterController player from the joystick levels in GameStat and from the keyboard,
 * and draws a crosshair and fading damage overlays. Update finds the player and camera by tag and
 * turns input into a ramped forward speed and a direct strafe speed through MoveInA and MoveInB.
 * It moves with SimpleMove only while GameStat allows it. Each speed drops to zero when no call
 * renews it for a few frames. Landing after a long time airborne converts the airtime into damage.
 */
using UnityEngine;

[System.Serializable]
public class FPSControl : MonoBehaviour
{
GameObject Player;
Transform PlayerT;
CharacterController PlayerCtrl;
GameObject PlayerCam;
Transform PlayerCamT;
int XMove;
int YMove;
int XLook;
int YLook;
/// <summary>
/// Frames left before the forward and strafe speeds are zeroed; MoveInA and MoveInB each reset
/// their own counter to 3.
/// </summary>
int StopMovingTime = 5;
int StopStrafeTime = 5;
Vector3 PlayerFwd;
Vector3 MovingVector;
float PlayerInitSpeed = 3f;
float PlayerSpeedI;
float StrafeSpeedI;
public bool PlayerIsJumping = true;
public bool DamagaOnFall = true;
float FallingTime;
int CrDelay;
bool CrounchBool;
bool Jump;
public Texture2D Cross;
Rect CrossR;
Rect AllScreen;
float ShowingHitMasc;
float ShowingMasc;
int Count;
public Texture2D DamageMask;
public Texture2D DamageHitMask;

	public virtual void Awake ()
	{
		GameStat.FPSGame = true;
	}

	public virtual void Start ()
	{
		CrounchBool = false;
	}
	
	public virtual void OnControllerColliderHit ( ControllerColliderHit hit )
	{
     	Rigidbody body = hit.collider.attachedRigidbody;
		Vector3 difforce;
		
		if (body == null || body.isKinematic) { return; }
		// A steep downward hit, such as landing on the body, applies a fixed 30 units of downward
		// force; otherwise the push is the controller's velocity times 50.
		if (hit.moveDirection.y < -0.3F) {difforce = new Vector3(0, -0.5F, 0) * 60;}
		else { difforce = hit.controller.velocity * 50;}
     	
		// Apply the push
     	body.AddForceAtPosition(difforce, hit.point);
	}

	public virtual void CountUpdate ()
	{
		CrossR = new Rect(Screen.width*0.475f,Screen.height*0.475f,Screen.width*0.05f,Screen.width*0.05f);
		AllScreen = new Rect(0,0,Screen.width,Screen.height);
	}

	public virtual void Update ()
	{
		// Counting from 10 down to -1 rebuilds the crosshair and overlay rects every 12th frame,
		// so they follow screen size changes after a short delay.
		if(Count > -1)
		{
			Count -- ;
		}
		else
		{
			CountUpdate();
			Count = 10;
		}
		
		if(CrDelay != 0)
		{
			CrDelay -- ;
		}
		
		if(Player == null)
		{
			Player = GameObject.FindWithTag("Player");
			if(Player != null)
			{
			PlayerT = Player.transform;
			PlayerCtrl = Player.GetComponent<CharacterController>();
			PlayerCam = GameObject.FindWithTag("MainCamera");
			PlayerCamT = PlayerCam.transform;
			}
		}
		else
		{
			XMove = GameStat.JoyInputX;
			YMove = GameStat.JoyInputY;
			XLook = GameStat.JoyInputRX;
			YLook = GameStat.JoyInputRY;
			
			// Levels 1 and 2 give base speed and levels 3 and 4 double it going forward. Backward
			// is half the forward speed at each level, and strafing is 1 or 1.5 times base.
			if(YMove == -1) { MoveInA (PlayerInitSpeed);}
			if(YMove == -2) { MoveInA (PlayerInitSpeed);}
			if(YMove == -3) { MoveInA (PlayerInitSpeed*2);}
			if(YMove == -4) { MoveInA (PlayerInitSpeed*2);}
			 
			 if(YMove == 1) { MoveInA (-PlayerInitSpeed/2);}
			 if(YMove == 2) { MoveInA (-PlayerInitSpeed/2);}
			 if(YMove == 3) { MoveInA (-PlayerInitSpeed);}
			 if(YMove == 4) { MoveInA (-PlayerInitSpeed);}
			 
			 if(XMove == 1) { MoveInB (PlayerInitSpeed*1);}
			 if(XMove == 2) { MoveInB (PlayerInitSpeed*1);}
			 if(XMove == 3) { MoveInB (PlayerInitSpeed*1.5f); }
			 if(XMove == 4) { MoveInB (PlayerInitSpeed*1.5f);}
			 
			 if(XMove == -1) { MoveInB (-PlayerInitSpeed*1);}
			 if(XMove == -2) { MoveInB (-PlayerInitSpeed*1);}
			 if(XMove == -3) { MoveInB (-PlayerInitSpeed*1.5f); }
			 if(XMove == -4) { MoveInB (-PlayerInitSpeed*1.5f);}
			
			if(GameStat.ConvState == 0 && GameStat.Turn == 0 && GameStat.TimeStat != 2 && GameStat.PlayerHP > 0)
			{
			 // Strafe is negated here, so a positive MoveInB speed moves the player along local
			 // -x.
			 MovingVector = new Vector3 (-StrafeSpeedI, 0, PlayerSpeedI);
			 PlayerFwd = PlayerT.TransformDirection(MovingVector);
			 PlayerCtrl.SimpleMove (PlayerFwd);
			
			 if(Jump == true)
			 {
		    	 PlayerCtrl.Move(PlayerT.TransformDirection(Vector3.up) * 1);
		    	 Jump = false;
			 }
			}
		}
		
		// Keyboard input is read after the move above, so it changes speeds that take effect on
		// the next frame.
		if(PlayerCtrl == null) {return;}
		
		if(Input.GetKey("w")){MoveInA (PlayerInitSpeed);}
		if(Input.GetKey("w") && Input.GetKey(KeyCode.LeftShift)){MoveInA (PlayerInitSpeed*2);}
		if(Input.GetKey("s")){MoveInA (-PlayerInitSpeed/2);}
		 if(Input.GetKey("s") && Input.GetKey(KeyCode.LeftShift)){MoveInA (-PlayerInitSpeed);}
		if(Input.GetKey("a") && Input.GetKey(KeyCode.LeftShift)){MoveInB (PlayerInitSpeed);}
		else if(Input.GetKey("a")){MoveInB (PlayerInitSpeed*0.75f);}
		
		if(Input.GetKey("d") && Input.GetKey(KeyCode.LeftShift)){MoveInB (-PlayerInitSpeed);}
		else if(Input.GetKey("d")){MoveInB (-PlayerInitSpeed*0.75f);}
		
		if(Input.GetKey("c") || Input.GetKey(KeyCode.RightControl) || Input.GetKey(KeyCode.LeftControl))
		{
			Crounch ();
		}
		
		 if(StopMovingTime != 0) {StopMovingTime--;}
		 else {PlayerSpeedI = 0;}
		 
		 if(StopStrafeTime != 0) {StopStrafeTime--;}
		 else {StrafeSpeedI = 0;}
		
		

		 if(PlayerCtrl.isGrounded == true)
		 {
		 	/////Falling damage
		 	if(PlayerIsJumping == true && Input.GetKey(KeyCode.Space)){Jump = true;}
		 	// Airtime grows by 4 per second. Under 3.5 (about 0.875 s) it becomes 0; otherwise it
		 	// is multiplied by 5 and rounded, so 1.2 s airborne gives 4.8 and 24 damage. Short
		 	// landings still call DamagePlayer, with 0.
		 	if(FallingTime > 0)
			{
				if(FallingTime < 3.5f){FallingTime = 0;}
				FallingTime *= 5;
				FallingTime = Mathf.Round(FallingTime);
				
				if(DamagaOnFall == true)
				{
					GameStat.DamagePlayer(FallingTime);
				}
				
				FallingTime = 0;
			}
		 }
		 else
		 {
		     FallingTime += 4 * Time.deltaTime;
		 }
	}

	public virtual void MoveInA (float Speed)
	{
		// Steps by 6 per second toward Speed and may pass it by one frame's step; it does not slow
		// toward a smaller target of the same sign.
		if(Speed > 0)
		{
			if(Speed > PlayerSpeedI)
		 	{
		  	 PlayerSpeedI += 6 * Time.deltaTime;
		 	}
		}
		else {if(Speed < PlayerSpeedI) {PlayerSpeedI -= 6 * Time.deltaTime;}}
		
		StopMovingTime = 3;
	}
	
	public virtual void MoveInB (float Speed)
	{
		StrafeSpeedI = Speed;
		StopStrafeTime = 3;
	}
	
	public virtual void LookAtThis (GameObject LookAt)
	{
		// Uses the player's own height for the target, so the player turns around the vertical
		// axis only.
		PlayerT.LookAt(new Vector3(LookAt.transform.position.x,PlayerT.position.y,LookAt.transform.position.z));
	}
	
	public virtual void Crounch ()
	{
		// The 20-frame CrDelay keeps a held key from toggling the height every frame.
		if(CrDelay == 0)
		{
			if(CrounchBool == false)
			{
				CrounchBool = true;
				PlayerCtrl.height = 1;
			}
			else
			{
				CrounchBool = false;
				PlayerCtrl.height = 2;
			}
			CrDelay = 20;
		}
	}
	
	public virtual void TakeDamage (float TakenDamage)
	{
		// A normal hit starts the hit mask at half opacity; SpecialAttack starts the full mask at
		// full opacity.
		ShowingHitMasc = 0.5f;
		GameStat.DamagePlayer(TakenDamage);
	}
	
	public virtual void SpecialAttack (float TakenDamage)
	{
		ShowingMasc = 1;
		GameStat.DamagePlayer(TakenDamage);
	}

	public virtual void OnGUI ()
	{
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, GUI.color.a);
		
		if(GameStat.ConvState == 0 && GameStat.Turn == 0 && GameStat.TimeStat != 2 && GameStat.PlayerHP > 0)
		{
		if(Cross != null)
		{
			GUI.DrawTexture(CrossR,Cross);
		}
		}
		
		// The overlays fade at 0.2 alpha per second, counted at the repaint event only, so a full
		// mask lasts about 5 s and a hit mask about 2.5 s.
		if(ShowingMasc > 0)
		{
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, ShowingMasc);
			if(DamageMask != null)
			{
			GUI.DrawTexture(AllScreen,DamageMask);
			}
			if(Event.current.type == EventType.Repaint) {ShowingMasc -= 0.2f * Time.deltaTime;}
		}
		
		if(ShowingHitMasc > 0)
		{
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, ShowingHitMasc);
			if(DamageHitMask != null)
			{
			GUI.DrawTexture(AllScreen,DamageHitMask);
			}
			if(Event.current.type == EventType.Repaint) {ShowingHitMasc -= 0.2f * Time.deltaTime;}
		}
	}
	
}
