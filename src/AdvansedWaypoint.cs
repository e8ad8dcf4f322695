/*
 * Links waypoints so monsters can walk between them. A waypoint with no links and no escape flag
 * scans from time to time for up to four nearby waypoints it can see by raycast, and keeps them as
 * its links. WID then sends a monster on to one of them at random. CheckClose works on fields that
 * KnowDaWay resets before each pass: the candidate array, the index and the best distance so far.
 */
using UnityEngine;

[System.Serializable]
public  class AdvansedWaypoint : MonoBehaviour{

	 	GameObject 			Cube;
		GameObject[]		AdvWay;
		GameObject			ClosestAdvWay;
		int					PointsCount;
		float				DistToAdv				= 1000;
		int					WayRandom;
public	GameObject			WaypointToMove_1;
public	GameObject			WaypointToMove_2;
public	GameObject			WaypointToMove_3;
public	GameObject			WaypointToMove_4;
public	bool				EscapePoint;
		RaycastHit 			hit;
		Vector3 			forward;
		bool				ScanForPoints;
		int					Count					= 500;
		bool				Init;

	 void Start(){
		
		Cube = transform.GetChild(0).gameObject; Cube.SetActive(false);
		if(WaypointToMove_1 == null && WaypointToMove_2 == null && WaypointToMove_3 == null && WaypointToMove_4 == null && !EscapePoint)
		ScanForPoints = true;
				}
 public virtual  void KnowDaWay(){
	
		if(WaypointToMove_1 == null && WaypointToMove_2 == null && WaypointToMove_3 == null && WaypointToMove_4 == null && !EscapePoint)
		{
		AdvWay 		= GameObject.FindGameObjectsWithTag("AdvansedWaypoint");
		// Each pass scans every index, and CheckClose nulls the chosen point, so the four passes
		// return four different neighbours.
		PointsCount = AdvWay.Length -1; 
		while(PointsCount > -1)
				CheckClose();
		WaypointToMove_1 = ClosestAdvWay;
		DistToAdv = 1000;
			PointsCount = AdvWay.Length -1; 
		while(PointsCount > -1)
				CheckClose();
		WaypointToMove_2 = ClosestAdvWay;
		DistToAdv = 1000;
			PointsCount = AdvWay.Length -1; 
		while(PointsCount > -1)
				CheckClose();
		WaypointToMove_3 = ClosestAdvWay;
		DistToAdv = 1000;
			PointsCount = AdvWay.Length -1; 
		while(PointsCount > -1)
				CheckClose();
		WaypointToMove_4 = ClosestAdvWay;
		
		}
					}

	 void Update(){
		if(ScanForPoints == true)
			if(Count > 0)Count --;else{Count = 500;KnowDaWay();}
					}

 public virtual 	void WID(GameObject Monster){
		// Range(1,5) gives 1 to 4; a missing link falls through to the next one, and 100 falls
		// back to the first link that is set.
		WayRandom =  Random.Range(1,5);
		if(WaypointToMove_1 ==null && WaypointToMove_2 ==null && WaypointToMove_3 ==null && WaypointToMove_4 ==null)
			{
			// With no links, only an escape point acts, and it destroys the monster; otherwise the
			// monster gets no new target.
			if(EscapePoint == true)Destroy(Monster);
			}else
				{
				if(WayRandom ==1)
					if(WaypointToMove_1 ==null)
						WayRandom =2;else
							Monster.SendMessage("FindNextWaypoint",WaypointToMove_1);
				if(WayRandom ==2)
					if(WaypointToMove_2 ==null)
						WayRandom =3;else
							Monster.SendMessage("FindNextWaypoint",WaypointToMove_2);
				if(WayRandom ==3)
					if(WaypointToMove_3 ==null)
						WayRandom =4;else
							Monster.SendMessage("FindNextWaypoint",WaypointToMove_3);
				if(WayRandom ==4)
					if(WaypointToMove_4 ==null)
						WayRandom =100;else
							Monster.SendMessage("FindNextWaypoint",WaypointToMove_4);
				if(WayRandom ==100)
							Monster.SendMessage("FindNextWaypoint",WaypointToMove_1 != null ? WaypointToMove_1 : WaypointToMove_2 != null ? WaypointToMove_2 : WaypointToMove_3);
				} 
					}		
 public virtual 	void CheckClose(){
	// A point qualifies when it is within DistToAdv plus 1, more than 1 unit away (which leaves
	// out this waypoint itself), and a raycast toward it hits a waypoint-tagged collider. Each
	// accepted point lowers DistToAdv, so points found later must be closer.
	if(PointsCount-1 <= AdvWay.Length && PointsCount > -1)
		if(AdvWay[PointsCount] != null)
			if(Vector3.Distance(AdvWay[PointsCount].transform.position,this.transform.position) < DistToAdv+1)
				if(Vector3.Distance(AdvWay[PointsCount].transform.position,this.transform.position) > 1)
					{
						this.gameObject.transform.LookAt(AdvWay[PointsCount].transform);
						forward = this.gameObject.transform.TransformDirection(Vector3.forward);
						if (Physics.Raycast(this.gameObject.transform.position, forward, out hit, 100,25)) 
							if(hit.collider.tag == "AdvansedWaypoint")
								{
								ClosestAdvWay = AdvWay[PointsCount];
								AdvWay[PointsCount] = null;
								DistToAdv = Vector3.Distance(ClosestAdvWay.transform.position,this.transform.position);
								}
					}
		// The index drops on every call, whether the point qualified or not, and this is what ends
		// the while loops in KnowDaWay.
		PointsCount --;
					}
}
