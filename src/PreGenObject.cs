/*
 * Places one tile into a LevelGenerate on the same GameObject and records that tile's side data in
 * the generator's tables. At Start it runs GenAndPlace. This skips an occupied cell, optionally
 * claims a free FilledLines slot, then calls AddObject. It copies the new object's side labels
 * into ObjetsStandart, then advances the zone's and the generator's counters. GenAndPlaceEditor
 * and DestroyInEditor manage a preview copy whose visual centre is moved to the centre of the
 * target cell.
 */
using UnityEngine;

public class PreGenObject : MonoBehaviour
{
	public GameObject GenObject;
	/// <summary>
	/// Grid cell index on X. Multiplied by the tile width to get a world position, and also written
	/// into FilledLines when FillAllXLine is set.
	/// </summary>
	public int CoordinateX;
	public bool FillAllXLine;
	/// <summary>
	/// Grid cell index on Z. FillAllYLine stores it in the Y field of FilledLines.
	/// </summary>
	public int CoordinateZ;
	public bool FillAllYLine;
	public bool Rotate;
	public bool ShowInEditor = true;
	/// <summary>
	/// Copied from LevelGenerate at runtime, but the editor preview uses whatever value this field
	/// holds at that moment.
	/// </summary>
	public float MazeStartHight;
	public int Rotation;

	private float ObjectSize;
	private LevelGenerate LGenerate;
	private GameObject PlaceCorrector;
	private Renderer OwnRnd;
	private int Count;
	/// <summary>
	/// Serialized so the reference to the preview instance survives editor serialization, which
	/// lets later calls reuse or delete it.
	/// </summary>
	[SerializeField] private GameObject ShowAnEditor;

    private void Start()
	{
		LGenerate = gameObject.GetComponent<LevelGenerate>();
		GenAndPlace();
    }

    private void GenAndPlace()
    {
        // Refreshes the height from the generator each run, so the value set in the Inspector is
        // ignored at runtime.
        MazeStartHight = gameObject.GetComponent<LevelGenerate>().MazeStartHight;

        // An occupied cell leaves the generator completely untouched: no line claim, no counter
        // change.
        if (LGenerate.FindObject(CoordinateX, CoordinateZ)){
		}
		else {
			if (FillAllXLine) {
				// Claims the highest-index FilledLines entry whose X is 0, since 0 marks a free
				// slot. Setting Count to -1 makes the following decrement end the loop after the
				// first claim. If no slot is free, nothing is recorded.
				Count = LGenerate.FilledLines.Length - 1;
				while (Count > -1) {
					if (LGenerate.FilledLines[Count].X == 0) {
						LGenerate.FilledLines[Count].X = CoordinateX;
						LGenerate.FilledLines[Count].TypeX = LGenerate.TileObjectsInUsePlus;
						Count = -1;
					}
					Count--;
				}
			}
			// Same slot search as for X, but it tests and fills the Y and TypeY fields
			// independently, so one entry can hold both an X and a Y claim.
			if (FillAllYLine) {
				Count = LGenerate.FilledLines.Length - 1;
				while (Count > -1) {
					if (LGenerate.FilledLines[Count].Y == 0) {
						LGenerate.FilledLines[Count].Y = CoordinateZ;
						LGenerate.FilledLines[Count].TypeY = LGenerate.TileObjectsInUsePlus;
						Count = -1;
					}
					Count--;
				}
			}

			LGenerate.AddObject(GenObject, CoordinateX, CoordinateZ, LGenerate.TileObjectsInUsePlus, Rotation);

			// Reads the zone's entry at its current GeneradedObj index, the slot AddObject just
			// used. The index is only advanced further down, so this must stay after AddObject and
			// before the increment.
			if (LGenerate.GenZones[LGenerate.DetectedZone].GeneratedObjets[LGenerate.GenZones[LGenerate.DetectedZone].GeneradedObj].GenObject.GetComponent<Renderer>() != null) {
				OwnRnd = LGenerate.GenZones[LGenerate.DetectedZone].GeneratedObjets[LGenerate.GenZones[LGenerate.DetectedZone].GeneradedObj].GenObject.GetComponent<Renderer>();
			}
			else {
				OwnRnd = LGenerate.GenZones[LGenerate.DetectedZone].GeneratedObjets[LGenerate.GenZones[LGenerate.DetectedZone].GeneradedObj].GenObject.GetComponentInChildren<Renderer>();
			}

			// The renderer's world-space width is used as the tile size. A prefab with no renderer
			// on itself or its children leaves OwnRnd null here.
			ObjectSize = OwnRnd.bounds.size.x;

			// The remap is fixed and does not depend on the Rotation value. Rotated tiles get each
			// label moved one step around up→right→down→left: the source's up becomes right, right
			// becomes down, down becomes left, and left becomes up.
			if (!Rotate) {
				LGenerate.ObjetsStandart[LGenerate.TileObjectsInUsePlus].OwnSidesUpDownLeftRight[0]    = LGenerate.GenZones[LGenerate.DetectedZone].GeneratedObjets[LGenerate.GenZones[LGenerate.DetectedZone].GeneradedObj].GenObject.GetComponent<ObjectInfo>().OwnSidesUpDownLeftRight[0];
				LGenerate.ObjetsStandart[LGenerate.TileObjectsInUsePlus].OwnSidesUpDownLeftRight[1]    = LGenerate.GenZones[LGenerate.DetectedZone].GeneratedObjets[LGenerate.GenZones[LGenerate.DetectedZone].GeneradedObj].GenObject.GetComponent<ObjectInfo>().OwnSidesUpDownLeftRight[1];
				LGenerate.ObjetsStandart[LGenerate.TileObjectsInUsePlus].OwnSidesUpDownLeftRight[2]    = LGenerate.GenZones[LGenerate.DetectedZone].GeneratedObjets[LGenerate.GenZones[LGenerate.DetectedZone].GeneradedObj].GenObject.GetComponent<ObjectInfo>().OwnSidesUpDownLeftRight[2];
				LGenerate.ObjetsStandart[LGenerate.TileObjectsInUsePlus].OwnSidesUpDownLeftRight[3]    = LGenerate.GenZones[LGenerate.DetectedZone].GeneratedObjets[LGenerate.GenZones[LGenerate.DetectedZone].GeneradedObj].GenObject.GetComponent<ObjectInfo>().OwnSidesUpDownLeftRight[3];

				LGenerate.ObjetsStandart[LGenerate.TileObjectsInUsePlus].ConnectWithUpDownLeftRight[0] = LGenerate.GenZones[LGenerate.DetectedZone].GeneratedObjets[LGenerate.GenZones[LGenerate.DetectedZone].GeneradedObj].GenObject.GetComponent<ObjectInfo>().ConnectWithUpDownLeftRight[0];
				LGenerate.ObjetsStandart[LGenerate.TileObjectsInUsePlus].ConnectWithUpDownLeftRight[1] = LGenerate.GenZones[LGenerate.DetectedZone].GeneratedObjets[LGenerate.GenZones[LGenerate.DetectedZone].GeneradedObj].GenObject.GetComponent<ObjectInfo>().ConnectWithUpDownLeftRight[1];
				LGenerate.ObjetsStandart[LGenerate.TileObjectsInUsePlus].ConnectWithUpDownLeftRight[2] = LGenerate.GenZones[LGenerate.DetectedZone].GeneratedObjets[LGenerate.GenZones[LGenerate.DetectedZone].GeneradedObj].GenObject.GetComponent<ObjectInfo>().ConnectWithUpDownLeftRight[2];
				LGenerate.ObjetsStandart[LGenerate.TileObjectsInUsePlus].ConnectWithUpDownLeftRight[3] = LGenerate.GenZones[LGenerate.DetectedZone].GeneratedObjets[LGenerate.GenZones[LGenerate.DetectedZone].GeneradedObj].GenObject.GetComponent<ObjectInfo>().ConnectWithUpDownLeftRight[3];
			}
			else {
				LGenerate.ObjetsStandart[LGenerate.TileObjectsInUsePlus].OwnSidesUpDownLeftRight[0]    = LGenerate.GenZones[LGenerate.DetectedZone].GeneratedObjets[LGenerate.GenZones[LGenerate.DetectedZone].GeneradedObj].GenObject.GetComponent<ObjectInfo>().OwnSidesUpDownLeftRight[2];
				LGenerate.ObjetsStandart[LGenerate.TileObjectsInUsePlus].OwnSidesUpDownLeftRight[1]    = LGenerate.GenZones[LGenerate.DetectedZone].GeneratedObjets[LGenerate.GenZones[LGenerate.DetectedZone].GeneradedObj].GenObject.GetComponent<ObjectInfo>().OwnSidesUpDownLeftRight[3];
				LGenerate.ObjetsStandart[LGenerate.TileObjectsInUsePlus].OwnSidesUpDownLeftRight[2]    = LGenerate.GenZones[LGenerate.DetectedZone].GeneratedObjets[LGenerate.GenZones[LGenerate.DetectedZone].GeneradedObj].GenObject.GetComponent<ObjectInfo>().OwnSidesUpDownLeftRight[1];
				LGenerate.ObjetsStandart[LGenerate.TileObjectsInUsePlus].OwnSidesUpDownLeftRight[3]    = LGenerate.GenZones[LGenerate.DetectedZone].GeneratedObjets[LGenerate.GenZones[LGenerate.DetectedZone].GeneradedObj].GenObject.GetComponent<ObjectInfo>().OwnSidesUpDownLeftRight[0];

				LGenerate.ObjetsStandart[LGenerate.TileObjectsInUsePlus].ConnectWithUpDownLeftRight[0] = LGenerate.GenZones[LGenerate.DetectedZone].GeneratedObjets[LGenerate.GenZones[LGenerate.DetectedZone].GeneradedObj].GenObject.GetComponent<ObjectInfo>().ConnectWithUpDownLeftRight[2];
				LGenerate.ObjetsStandart[LGenerate.TileObjectsInUsePlus].ConnectWithUpDownLeftRight[1] = LGenerate.GenZones[LGenerate.DetectedZone].GeneratedObjets[LGenerate.GenZones[LGenerate.DetectedZone].GeneradedObj].GenObject.GetComponent<ObjectInfo>().ConnectWithUpDownLeftRight[3];
				LGenerate.ObjetsStandart[LGenerate.TileObjectsInUsePlus].ConnectWithUpDownLeftRight[2] = LGenerate.GenZones[LGenerate.DetectedZone].GeneratedObjets[LGenerate.GenZones[LGenerate.DetectedZone].GeneradedObj].GenObject.GetComponent<ObjectInfo>().ConnectWithUpDownLeftRight[1];
				LGenerate.ObjetsStandart[LGenerate.TileObjectsInUsePlus].ConnectWithUpDownLeftRight[3] = LGenerate.GenZones[LGenerate.DetectedZone].GeneratedObjets[LGenerate.GenZones[LGenerate.DetectedZone].GeneradedObj].GenObject.GetComponent<ObjectInfo>().ConnectWithUpDownLeftRight[0];
			}

			// Caps the zone's counter at 100, so once it reaches 100 every later tile in that zone
			// reads and overwrites the same slot.
			if (LGenerate.GenZones[LGenerate.DetectedZone].GeneradedObj < 100) {
				LGenerate.GenZones[LGenerate.DetectedZone].GeneradedObj++;
			}

			// Every write above uses the same TileObjectsInUsePlus index. It is incremented only
			// after all of them, so the next tile gets the next slot.
			LGenerate.TileObjectsGen[LGenerate.TileObjectsInUsePlus] = GenObject;
			LGenerate.TileObjectsInUsePlus++;
		}
	}

	/// <summary>
	/// Editor-only placement of a preview. A temporary pivot is set at the renderer's x/z centre,
	/// the preview is parented to it, and the pivot is moved to the cell centre. For example, with
	/// a width of 15 and CoordinateX 2, the centre lands at x = 2·15 + 7.5 = 37.5. The preview is
	/// then unparented and the pivot deleted. Without GenObject, any existing preview is deleted.
	/// </summary>
	public void GenAndPlaceEditor()
	{
		if (GenObject != null) {
			PlaceCorrector = new GameObject("PlaceCorrector");

			// An existing preview is reused as is, so a changed GenObject or Rotation only shows
			// after the preview has been destroyed.
			if (ShowAnEditor == null) {
				ShowAnEditor = Instantiate(GenObject, Vector3.zero, Quaternion.identity);
				ShowAnEditor.transform.rotation = Quaternion.Euler(0, Rotation, 0);
				// Unity strips objects tagged EditorOnly from builds, so the preview never ships.
				ShowAnEditor.tag = "EditorOnly";
			}

			LGenerate = gameObject.GetComponent<LevelGenerate>();

			if (ShowAnEditor.GetComponent<Renderer>() != null) {
				OwnRnd = ShowAnEditor.GetComponent<Renderer>();
			}
			else {
				OwnRnd = ShowAnEditor.GetComponentInChildren<Renderer>();
			}

			ObjectSize = OwnRnd.bounds.size.x;

			PlaceCorrector.transform.position = new Vector3(ShowAnEditor.GetComponentInChildren<Renderer>().bounds.center.x,
			                                                ShowAnEditor.transform.position.y,
			                                                ShowAnEditor.GetComponentInChildren<Renderer>().bounds.center.z);

			ShowAnEditor.transform.parent = PlaceCorrector.transform;

			// The pivot's y comes from MazeStartHight, while the preview's own y offset inside the
			// pivot is kept.
			PlaceCorrector.transform.position = new Vector3(CoordinateX * ObjectSize + ObjectSize / 2, MazeStartHight, CoordinateZ * ObjectSize + ObjectSize / 2);

			ShowAnEditor.transform.parent = null;
			
			DestroyImmediate(PlaceCorrector);
        }
		else {
			if (ShowAnEditor != null) {
				DestroyImmediate(ShowAnEditor);
			}
		}
	}

    /// <summary>
    /// Removes the preview instance, if one exists.
    /// </summary>
    public void DestroyInEditor()
    {
        if (ShowAnEditor != null)
        {
            DestroyImmediate(ShowAnEditor);
        }
    }
}
