/*
 * Spins this object about its vertical axis at 30 degrees per second while Rotating is true.
 */
using UnityEngine;

[System.Serializable]
public  class TipSign : MonoBehaviour{
public	bool		Rotating = true;

private	Transform	ThisTranform;

	void Start(){
	ThisTranform = transform;
				}

	void Update(){
	if(Rotating == true)ThisTranform.Rotate(0,30 * Time.deltaTime,0);
				}
}
