/*
 * Turns the Arrow a fixed 4 degrees per frame about its up axis so its local yaw tracks the
 * horizontal bearing to PointToObject, measured against the main camera's flattened forward
 * direction; with no target the arrow is hidden.
 */
using UnityEngine;

public class Compass : MonoBehaviour {

    public GameObject PointToObject;
    Transform PointToObjectT;

    public GameObject Arrow;
    Transform ArrowT;

    Vector3 ThisVector;
    Vector3 TargetVector;
    Vector3 CrossVector;
    Transform CamT;

    float angle;
    float arrangle;
    float diff;

    void Start() {
        if (Arrow != null) {
            ArrowT = Arrow.transform;
        }
        CamT = Camera.main.transform;
    }

    void Update() {
        if (PointToObject == null) {
            Arrow.SetActive(false);
        }
        else {
            if (PointToObject != null) {
                PointToObjectT = PointToObject.transform;
            }
            Arrow.SetActive(true);

            ThisVector = CamT.forward;
            ThisVector.y = 0;
            TargetVector = PointToObjectT.position - ArrowT.position;
            TargetVector.y = 0;
            // Vector3.Angle is unsigned, 0 to 180, so the sign of the cross product's y decides
            // which side the target lies on.
            angle = Vector3.Angle(TargetVector, ThisVector);
            CrossVector = Vector3.Cross(TargetVector, ThisVector);
            if (CrossVector.y < 0) { angle = -angle; } //Right Left 180

            // Maps the 0..360 local yaw to -180..180 (270 becomes -90), then flips its sign, so
            // one 4-degree step about -up raises arrangle by 4: a yaw of 0 becomes 356, maps to -4
            // and flips to 4.
            if (ArrowT.localEulerAngles.y <= 180) {
                arrangle = ArrowT.localEulerAngles.y;
            }
            else {
                arrangle = ArrowT.localEulerAngles.y - 180;
                arrangle = -180 + arrangle;
            }

            if (arrangle > 0) { arrangle = -arrangle; }
            else { arrangle = Mathf.Abs(arrangle); }

            // A 2-degree band on each side stops jitter; near 180 degrees, where angle flips sign,
            // the arrow holds still.
            if (angle < 177 && angle > -177) {
                if (angle > arrangle + 2) {
                    ArrowT.Rotate(-Vector3.up * 4);
                }
                if (angle < arrangle -2) {
                    ArrowT.Rotate(Vector3.up * 4);
                }
            }
        }
    }

    public void Init(GameObject Obj) {
        PointToObject = Obj;
    }
}
