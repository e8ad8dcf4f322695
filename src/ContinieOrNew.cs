/*
 * Each frame shows NewGame when GameStat.SaveSlot is 0 and ContGame for any other value, keeping
 * exactly one of them active.
 */
using UnityEngine;

public class ContinieOrNew : MonoBehaviour {

    public GameObject NewGame;
    public GameObject ContGame;

	void Start () {
	
	}
	
	void Update () {
        if (GameStat.SaveSlot == 0) {
            NewGame.SetActive(true);
            ContGame.SetActive(false);
        }
        else {
            NewGame.SetActive(false);
            ContGame.SetActive(true);
        }
	}
}
