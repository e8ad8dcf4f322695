/*
 * Once at Start, moves each non-null entry of PossibleObjects onto a distinct randomly chosen
 * entry of PossiblePlaces, copying rotation too when UseRotation is set. The draws are seeded from
 * GameStat.LevelSeed, so a given seed yields the same layout.
 */
using UnityEngine;

public class ObjectAtRandPlace : MonoBehaviour {

    public GameObject[] PossiblePlaces = new GameObject[20];
    public GameObject[] PossibleObjects = new GameObject[20];

    int[] PlacedOfType = new int[20];

    int Count;
    int RandVal;

    int AllIterations;

    int EndlessCicleProtection;

    public bool UseRotation = false;
    	
	void Start () {
        EndlessCicleProtection = 1000;
        PlacedOfType = new int[PossiblePlaces.Length];
        AllIterations = PossibleObjects.Length - 1;

        // InitState resets Unity's global random state, so Random calls made later elsewhere also
        // follow this seed.
        Random.InitState(GameStat.LevelSeed);

        while (AllIterations > -1) {

            if (PossibleObjects[AllIterations] == null) { AllIterations--; }
            else {
                RandVal = Random.Range(0, PossiblePlaces.Length);
                // A slot is marked taken even when its place is null, so a null place is drawn
                // once and then skipped, and the object retries on a later pass.
                if (PlacedOfType[RandVal] == 0) {
                    PlacedOfType[RandVal] = 1;
                    if (PossiblePlaces[RandVal] != null) {
                        PossibleObjects[AllIterations].transform.position = PossiblePlaces[RandVal].transform.position;
                        if (UseRotation) {
                            PossibleObjects[AllIterations].transform.rotation = PossiblePlaces[RandVal].transform.rotation;
                        }
                        AllIterations--;
                    }
                }
            }

            // After 1000 passes the loop quits, leaving unplaced objects where they were; this is
            // what ends it when objects outnumber non-null places.
            EndlessCicleProtection--;
            if (EndlessCicleProtection < 0) {
                AllIterations = -1;                
            }
        }
	}
}
