/*
 * Shows one shared marker, cloned from SignObject at start, which ShowSign moves and reveals and
 * Update hides once Timer reaches zero.
 */
using UnityEngine;

[System.Serializable]
public class SignsController : MonoBehaviour{
public	GameObject 		SignObject;

public	static GameObject 	SignObjectS;

public	static int		Timer;

	void Start(){
	SignObjectS = Instantiate(SignObject,Vector3.zero,Quaternion.identity);
	SignObjectS.SetActive(false);
			}

	void Update(){
	if(Timer != 0)Timer --;else
		if(SignObjectS.activeInHierarchy == true)HideSign();
				
				}

public  static void ShowSign(Vector3 Location){
	if(SignObjectS!= null)SignObjectS.SetActive(true);
	// Repeated calls reset this countdown, so the marker hides about ten frames after the last
	// call.
	Timer = 10;
	// The marker sits 2 units above the given point.
	SignObjectS.transform.position = new Vector3(Location.x, Location.y + 2,Location.z);
			}
public  static void HideSign(){
	SignObjectS.SetActive(false);
			}
}
