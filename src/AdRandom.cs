/*
 * Decides whether an ad is shown while GameStat.MenState equals ShowAtMenState, but only when
 * GameStat.ConstantItems[0] is 0; showing just sets GameStat.AdShown to 1 and logs. Show1to2 shows
 * on about half of starts, ShowAlways and OnceOnLevel whenever AdShown is 0.
 */
using UnityEngine;

public class AdRandom : MonoBehaviour {

    int RandomVal;
    public int ShowAtMenState = 0;

    public enum AdMode { Show1to2, ShowAlways, OnceOnLevel }
    public AdMode Behavior = AdMode.Show1to2;

	void Start () {
        GameStat.AdShown = 0;
        // Integer Range excludes the upper bound, so RandomVal is 0 or 1 and Show1to2 shows only
        // when it rolled 1.
        RandomVal = Random.Range(0, 2);      
	}
	
	void Update () {
        if (GameStat.ConstantItems[0] == 0) {
            if (GameStat.MenState == ShowAtMenState) {
                if (Behavior == AdMode.Show1to2 && GameStat.AdShown == 0 && RandomVal == 1) {
                    AdShowInt();
                }                
                if (Behavior == AdMode.ShowAlways || Behavior == AdMode.OnceOnLevel) {
                    if (GameStat.AdShown == 0) {
                        AdShowInt();
                    }
                }
            }
            else {
                // Leaving that menu state clears an AdShown of 2 back to 0 so the ad can show
                // again, except in OnceOnLevel.
                if (GameStat.AdShown == 2 && Behavior != AdMode.OnceOnLevel) {
                    GameStat.AdShown = 0;
                }
            }
        }
	}

    void AdShowInt() {
        GameStat.AdShown = 1;
        Debug.Log("Showing Ad");
    }
}
