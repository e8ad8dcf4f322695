/*
 * Teleports the player to one of the TeleportTo points when GameStat.ConvState reaches
 * StartOnConvState, then resets ConvState to 0 so it fires once per trigger; a StartOnConvState of
 * 0 disables it.
 */
using UnityEngine;

public class PlayerRandomTeleport : MonoBehaviour {

    public Transform[] TeleportTo = new Transform[10];
    int Count;

    public int StartOnConvState;
    int PointsFilled;

	void Start () {
        PointsFilled = 0;
        Count = TeleportTo.Length - 1;
        while (Count != -1) {
            if (TeleportTo[Count] != null) {
                PointsFilled++;
            }
            Count -= 1; ;
        }
	}
	
	void Update () {
		if (StartOnConvState != 0){
            if (StartOnConvState == GameStat.ConvState) {
                // The pick covers indices 0 to PointsFilled-1, so filled points must come first in
                // the array.
                GameStat.PlayerT.position = TeleportTo[Random.Range(0, PointsFilled)].position;
                GameStat.ConvState = 0;
            }
        }
	}
}
