/*
 * After StartScan, looks for a random waypoint around this object. Each frame while a rescan is
 * pending, it picks x and z within Range of the current position, or of the start position when
 * Rooted, one unit above the object. A point passes when a 3-unit downward ray finds ground and a
 * ray toward the object's bounds centre hits this object first. Success stops scanning and sends
 * the scan point to this object's GetWaypoint handler.
 */
using UnityEngine;
using System;

public class WaypointScanner : MonoBehaviour
{
	public float Range = 50.0f;
	public bool Rooted = false;
	GameObject ThisObject;
	Transform ThisObjectT;
	GameObject ScanPoint;
	Transform ScanPointT;
	Vector3 StartPosition;
	float RandomX;
	float RandomZ;
	RaycastHit hit;
	Vector3 down;
	Vector3 forward;
	bool Ground = true;
	bool ReScan;
	int ThisID;
	int ScanID;
	// Use this for initialization
	void Start () 
	{
		ThisObject = gameObject;
		ThisObjectT = ThisObject.transform;
		StartPosition = ThisObjectT.position;
		ThisID = ThisObject.GetInstanceID();
		// One scan point is created per scanner and reused, so the object sent to GetWaypoint is
		// moved by any later scan.
		ScanPoint = new GameObject("ScanPoint");
		ScanPointT = ScanPoint.transform;
		down = ThisObjectT.TransformDirection(Vector3.down);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (ReScan) 
		{
			Physics.queriesHitBackfaces = true;
			CheckLocation();
		}
	}
	void CheckLocation()
	{
		if (Rooted == false)
		{
			RandomX = UnityEngine.Random.Range(ThisObjectT.position.x-Range, ThisObjectT.position.x+Range);
			RandomZ = UnityEngine.Random.Range(ThisObjectT.position.z-Range, ThisObjectT.position.z+Range);
		}
		else
		{
			RandomX = UnityEngine.Random.Range(StartPosition.x-Range, StartPosition.x+Range);
			RandomZ = UnityEngine.Random.Range(StartPosition.z-Range, StartPosition.z+Range);	
		}
		
		ScanPointT.position = new Vector3(RandomX,ThisObjectT.position.y+1f, RandomZ);
		
		if (Physics.Raycast(ScanPointT.position, down, out hit, 3.0f)) 
			{
				Ground = true;
			}
		else
			{
				Ground = false;
			}
		
		// A miss leaves ReScan set, so the next frame tries a fresh random point.
		if (Ground == true){CheckVisibility();}
	}
	
	void CheckVisibility()
	{
	if (ThisObjectT.GetComponent<CharacterController>() != null)
	{
		ScanPointT.LookAt(ThisObjectT.GetComponent<CharacterController>().bounds.center);
	}
	else
	{
		ScanPointT.LookAt(ThisObjectT.GetComponent<Renderer>().bounds.center);
	}
		forward = ScanPointT.TransformDirection(Vector3.forward);
		
		if (Physics.Raycast(ScanPointT.position, forward, out hit, 200f)) 
		{
			ScanID = hit.collider.gameObject.GetInstanceID();
			if (ScanID == ThisID) {ReScan = false;
				ThisObject.SendMessage("GetWaypoint", ScanPoint, SendMessageOptions.DontRequireReceiver);
			}
				else
			{
				ReScan = true;
			}
		}
	}
	public void StartScan()
	{
		ReScan = true;
	}
}
