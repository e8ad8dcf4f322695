/*
 * Shows one stage of a building at a time. Upgrade sets the time speedup and a pending flag, and
 * Update waits for GameStat.TimeStat to become 1 before stepping up one stage and redisplaying.
 */
using UnityEngine;
[System.Serializable]
public class BuildObject : MonoBehaviour {

	public GameObject[] BildingStages = new GameObject[10];
	int Count;
	int CurLevel;
	public int ID;
	bool BuildingInProgress;
	public int TimeSpeedupMins;
	// Use this for initialization
	public virtual void Start() {
		Check();
	}

	// Update is called once per frame
	public virtual void Update() {
		if(BuildingInProgress == true &&  GameStat.TimeStat == 1) {
			CurLevel++;
			Check();
			BuildingInProgress = false;
		}
	}
	public virtual void Upgrade() {
		TimeC.TimeSpeedup = TimeSpeedupMins;
		BuildingInProgress = true;
	}
	/// <summary>
	/// Activates only index CurLevel and hides every other stage, skipping null slots; with
	/// CurLevel at 10 or more, no stage shows.
	/// </summary>
	public virtual void Check() {
		Count = BildingStages.Length - 1;
		while(Count > -1) {
			if(BildingStages[Count] != null) {
				if(CurLevel == Count) BildingStages[Count].SetActive(true);
				else BildingStages[Count].SetActive(false);
			}
			Count--;
		}
	}
}
