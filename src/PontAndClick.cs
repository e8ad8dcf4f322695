/*
 * While PlayerHP is positive, walks the player toward CurrWaypoint on the ground plane. A one-unit
 * forward ray from one unit above the feet zeroes the speed on a hit. If GameStat flags a click or
 * an attack, it sends Click, or TakeDamage to a Monster, to the hit collider and clears the flag.
 * Speed grows by 2 per second beyond 0.5 away, and within 0.4 it stops and moves the waypoint onto
 * the player.
 */
using UnityEngine;

public class PontAndClick : MonoBehaviour
{
	GameObject PlayerObj;
	Transform PlayerObjT;
	Animator animator;
	CharacterController controller;
	Vector3 RayChar;
	
	Vector3 GoToPoint;
    float WayDist;
	Vector3 forward;
	public float Speed; 
	float MovingSpeed;
    public Transform CurrWaypoint;
	RaycastHit hit;
	public int[] DamageOnWeapon = new int[10];
	// Use this for initialization
	void Start ()
	{
		PlayerObj = gameObject;
		PlayerObjT = PlayerObj.transform;
		animator = PlayerObj.GetComponent<Animator>();
		controller = PlayerObj.GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (GameStat.PlayerHP > 0f)
		{
			GoToPoint.x = CurrWaypoint.position.x;
			// Using the player's own height keeps the distance horizontal, so a raised waypoint
			// can still be reached.
			GoToPoint.y = PlayerObjT.position.y;
			GoToPoint.z = CurrWaypoint.position.z;
			WayDist = Vector3.Distance (GoToPoint, PlayerObjT.position);
			
			RayChar.x = PlayerObjT.position.x;
			RayChar.y = PlayerObjT.position.y+1.0f;
			RayChar.z = PlayerObjT.position.z;
			
			forward = PlayerObjT.TransformDirection(Vector3.forward);
			if (Physics.Raycast(RayChar, forward, out hit, 1.0f)) 
			{
					MovingSpeed = 0f;
					if (GameStat.ClickDetected == true) 
					{
						hit.collider.SendMessage("Click", SendMessageOptions.DontRequireReceiver);
						GameStat.ClickDetected = false;
						CurrWaypoint.position = PlayerObjT.position;
						
					}
					if (GameStat.AttackDetected == true && hit.collider.tag == "Monster") 
					{
						hit.collider.SendMessage("TakeDamage", DamageOnWeapon[0], SendMessageOptions.DontRequireReceiver);
						GameStat.AttackDetected = false;
					}
			}
			
			if (WayDist > 0.5) 
			{
                PlayerObjT.LookAt(GoToPoint);
				if (MovingSpeed < Speed) {MovingSpeed = MovingSpeed + 2*Time.deltaTime;}
			}
			if (WayDist < 0.4)
			{
				MovingSpeed = 0f;
				CurrWaypoint.position = PlayerObjT.position;
			}
			
			// forward was taken before LookAt, so each move uses the facing from the previous
			// frame.
			controller.SimpleMove(forward*MovingSpeed);
			animator.SetFloat("Speed", MovingSpeed);
		}
		animator.SetFloat("HP", GameStat.PlayerHP);
	}
}
