/*
 * Keeps this object at a fixed horizontal distance from the player transform held in GameStat. On
 * the first frame a player exists, it records the absolute x and z gaps. On every frame after
 * that, it places the object at those gaps on whichever side of the player it sits, leaving y
 * untouched.
 */
using UnityEngine;

public class Lock : MonoBehaviour
{
	Transform ThisT;
	float InitZDist;
	float InitXDist;
	bool Init;
	// Use this for initialization
	void Start ()
	{
		ThisT = gameObject.transform;
	}
	
	// Update is called once per frame
	void Update ()
	{
			if (GameStat.PlayerT != null)
			{
			if (Init == false) 
			{
				Init = true;
				if (ThisT.position.z > GameStat.PlayerT.position.z) 
				{
					InitZDist = ThisT.position.z - GameStat.PlayerT.position.z;
				}
				else 
				{
					InitZDist = GameStat.PlayerT.position.z - ThisT.position.z;
				}
				
				if (ThisT.position.x > GameStat.PlayerT.position.x) 
				{
					InitXDist = ThisT.position.x - GameStat.PlayerT.position.x;
				}
				else 
				{
					InitXDist = GameStat.PlayerT.position.x - ThisT.position.x;
				}
			}
			
			// The side is read again each frame from the current position, and an object level
			// with the player goes on the minus side; e.g. a z gap of 3 with the object at lower z
			// puts it at player z minus 3.
			if (ThisT.position.z > GameStat.PlayerT.position.z) 
			{
				ThisT.position = new  Vector3(ThisT.position.x, ThisT.position.y, GameStat.PlayerT.position.z+InitZDist);
			}
			else 
			{
				ThisT.position = new  Vector3(ThisT.position.x, ThisT.position.y, GameStat.PlayerT.position.z-InitZDist);
			}
			
			if (ThisT.position.x > GameStat.PlayerT.position.x) 
			{
				ThisT.position = new  Vector3(GameStat.PlayerT.position.x+InitXDist, ThisT.position.y, ThisT.position.z);
			}
			else 
			{
				ThisT.position = new  Vector3(GameStat.PlayerT.position.x-InitXDist, ThisT.position.y, ThisT.position.z);
			}
			}
	}
}
