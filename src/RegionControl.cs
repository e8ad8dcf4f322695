/*
 * Each frame checks whether the player, found through GameStat.PlayerO, is inside this region,
 * either between two heights or inside a box built from this object's collider. While the player
 * is inside, SetLocation runs every frame. It activates RegionOnly, publishes RegionName to
 * GameStat, sets linear fog and, optionally, a skybox material's tint and exposure by RegionType,
 * and sends CallText to ObjectToCall on entry. On leaving, only RegionOnly is hidden and the entry
 * flag cleared; fog and sky stay as the last region left them.
 */
using UnityEngine;

public class RegionControl : MonoBehaviour {

    public enum ModeR { Collision , YRange }
    public ModeR RegionMode = ModeR.Collision;

    public enum Type { Dungeon , DarkDungeon, RedSky , GrayDust , BlueForest , DetectOnly};
    public Type RegionType = Type.Dungeon;

    /// <summary>
    /// Edge flag for the CallText message, set on every inside frame. It is cleared on exit only
    /// when RegionOnly is assigned, so without RegionOnly the message is sent on the first entry
    /// and never again.
    /// </summary>
    bool Checked = false;

    public GameObject RegionOnly;
    public Vector2 YRange;

    public string RegionName = string.Empty;

    public Material Sky;

    public GameObject ObjectToCall;
    public string CallText = string.Empty;

    Vector3 ThisPoint;
    Collider ThisColl;

	void Start () {
        // The position is captured once, so the Collision box stays where the object was at Start
        // even if it moves; Collision mode needs a Collider here, because ThisColl stays
        // unassigned otherwise.
        ThisPoint = transform.position;
        if (GetComponent<Collider>() != null) {
            ThisColl = GetComponent<Collider>();
        }
	}

	void Update () {
        
        if (RegionMode == ModeR.YRange) {
            // Both bounds are exclusive: with YRange (0, 10), a height of exactly 10 counts as
            // outside.
            if (GameStat.PlayerO.transform.position.y > YRange.x) {
                if (GameStat.PlayerO.transform.position.y < YRange.y) {
                    SetLocation();
                }
                else {
                    if (RegionOnly != null) {
                        RegionOnly.SetActive(false);
                        Checked = false;
                    }
                }
            }
            else {
                if (RegionOnly != null) {
                    RegionOnly.SetActive(false);
                    Checked = false;
                }
            }
        }
        if (RegionMode == ModeR.Collision) {
            // The box is centred on the transform position, not on the collider's bounds centre,
            // with half-sizes from bounds.extents and exclusive edges. Example: position (0,0,0)
            // and extents (5,2,5) count a player at y 1.9 as inside and at y 2 as outside.
            if (GameStat.PlayerO.transform.position.y < ThisPoint.y + ThisColl.bounds.extents.y) {
                if (GameStat.PlayerO.transform.position.y > ThisPoint.y - ThisColl.bounds.extents.y) {
                    if (GameStat.PlayerO.transform.position.x < ThisPoint.x + ThisColl.bounds.extents.x) {
                        if (GameStat.PlayerO.transform.position.x > ThisPoint.x - ThisColl.bounds.extents.x) {
                            if (GameStat.PlayerO.transform.position.z < ThisPoint.z + ThisColl.bounds.extents.z) {
                                if (GameStat.PlayerO.transform.position.z > ThisPoint.z - ThisColl.bounds.extents.z) {
                                    SetLocation();
                                }
                                else {
                                    // Every failed axis test takes the same exit path, matching
                                    // the YRange mode.
                                    if (RegionOnly != null) {
                                        RegionOnly.SetActive(false);
                                        Checked = false;
                                    }
                                }
                            }
                            else {
                                if (RegionOnly != null) {
                                    RegionOnly.SetActive(false);
                                    Checked = false;
                                }
                            }
                        }
                        else {
                            if (RegionOnly != null) {
                                RegionOnly.SetActive(false);
                                Checked = false;
                            }
                        }
                    }
                    else {
                        if (RegionOnly != null) {
                            RegionOnly.SetActive(false);
                            Checked = false;
                        }
                    }
                }
                else {
                    if (RegionOnly != null) {
                        RegionOnly.SetActive(false);
                        Checked = false;
                    }
                }
            } else {
                if (RegionOnly != null) {
                    RegionOnly.SetActive(false);
                    Checked = false;
                }
            }
        }
	}

    void SetLocation() {
        
        if (RegionOnly != null) {
            RegionOnly.SetActive(true);
        }
        // Because Checked is set right after, the message goes out only on the first inside frame
        // of an entry.
        if (!Checked && ObjectToCall != null) {
            ObjectToCall.SendMessage(CallText);
        }
        Checked = true;
        // Written on every inside frame, so with overlapping regions the one whose Update runs
        // last that frame wins.
        GameStat.RegionName = RegionName;
        // DetectOnly leaves fog untouched and matches none of the cases below, so it only reports
        // the name and toggles RegionOnly.
        if (RegionType != Type.DetectOnly) {
            RenderSettings.fog = true;
            RenderSettings.fogMode = FogMode.Linear;
        }
        // Each type sets the fog colour and its start and end distances in world units;
        // DarkDungeon, for example, fades to black from 0 to 10.
        if (RegionType == Type.DarkDungeon) {
            RenderSettings.fogColor = Color.black;
            RenderSettings.fogEndDistance = 10;
            RenderSettings.fogStartDistance = 0;
            if (Sky != null) {
                // These calls change the referenced Material itself, so every object drawn with
                // that material changes too.
                Sky.SetColor("_Tint", Color.black);
                Sky.SetFloat("_Exposure", 0.0f);
            }
        }
        if (RegionType == Type.Dungeon) {
            RenderSettings.fogColor = Color.black;
            RenderSettings.fogEndDistance = 50;
            RenderSettings.fogStartDistance = 10;
            if (Sky != null) {
                Sky.SetColor("_Tint", Color.gray);
                Sky.SetFloat("_Exposure", 0.5f);
            }
        }
        // RedSky changes only the fog and leaves Sky as the previous region set it.
        if (RegionType == Type.RedSky) {
            RenderSettings.fogColor = Color.red;
            RenderSettings.fogEndDistance = 60;
            RenderSettings.fogStartDistance = 10;
        }
        if (RegionType == Type.GrayDust) {
            RenderSettings.fogColor = Color.gray;
            RenderSettings.fogEndDistance = 40;
            RenderSettings.fogStartDistance = 0;
            if (Sky != null) {
                Sky.SetColor("_Tint", Color.gray);
                Sky.SetFloat("_Exposure", 1.5f);
            }
        }
        if (RegionType == Type.BlueForest) {
            RenderSettings.fogColor = Color.blue;
            RenderSettings.fogEndDistance = 30;
            RenderSettings.fogStartDistance = 0;
            if (Sky != null) {
                Sky.SetColor("_Tint", Color.blue);
                Sky.SetFloat("_Exposure", 1.5f);
            }
        }
    }
}
