/*
 * Keeps this GameObject only on platforms whose flag is set: Start matches GameStat.TargPlatform
 * against the six flags and destroys the object otherwise.
 */
using UnityEngine;

public class PlatformDependent : MonoBehaviour {

    public bool GooglePlay = true;
    public bool Amazon = true;
    public bool WindowsUni = true;
    public bool WebAll = true;
    public bool WebY8 = true;
    public bool WebKong = true;

    bool TargetTrigger;

	void Start () {
        TargetTrigger = false;
        // Values 0 through 5 map to the flags in declaration order, and any other value matches
        // none. Example: TargPlatform 3 with WebAll false destroys the object.
        if (GameStat.TargPlatform == 0) { if (GooglePlay) { TargetTrigger = true; } }
        if (GameStat.TargPlatform == 1) { if (Amazon) { TargetTrigger = true; } }
        if (GameStat.TargPlatform == 2) { if (WindowsUni) { TargetTrigger = true; } }
        if (GameStat.TargPlatform == 3) { if (WebAll) { TargetTrigger = true; } }
        if (GameStat.TargPlatform == 4) { if (WebY8) { TargetTrigger = true; } }
        if (GameStat.TargPlatform == 5) { if (WebKong) { TargetTrigger = true; } }

        if (TargetTrigger == false) { Destroy(gameObject); }
	}
	
	void Update () {
	
	}
}
