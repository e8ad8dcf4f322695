/*
 * Eases the camera toward the preset pose whose index in MenStat holds the current
 * GameStat.MenState.
 */
using UnityEngine;
[System.Serializable]
public class CamMovment : MonoBehaviour {
	public GameObject Cam;
	Transform CamT;

	public Transform[] CamPositions = new Transform[30];
	public int[] MenStat = new int[10];
	int Count;
	// Use this for initialization
	public virtual void Start() {
		if(Cam == null) Cam = Camera.main.gameObject;
		CamT = Cam.transform;
	}

	// Update is called once per frame
	public virtual void Update() {
		// Unset MenStat entries are 0, so they match when MenState is 0; when several entries
		// match, each one pulls the camera in the same frame.
		Count = MenStat.Length - 1;
		while(Count != -1) {
			if(MenStat[Count] == GameStat.MenState) {
				MoveCamTo(Count);
			}
			Count--;
		}
	}
	public virtual void MoveCamTo(int Mode) {
		if(CamPositions[Mode] != null) {
			// Lerping by deltaTime covers that fraction of the remaining gap, about 1/60 per frame
			// at 60 fps, so the camera slows as it nears the target.
			CamT.position = Vector3.Lerp(CamT.position, CamPositions[Mode].position, Time.deltaTime);
			CamT.rotation = Quaternion.Lerp(CamT.rotation, CamPositions[Mode].rotation, Time.deltaTime);
		}
	}
}
