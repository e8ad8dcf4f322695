using UnityEngine;

[System.Serializable]
public  class TipSign : MonoBehaviour{
public	bool		Rotating = true;

private	Transform	ThisTranform;

	void Start(){
	ThisTranform = transform;
				}

	void Update(){
	var X = true;
	if(Rotating == X)ThisTranform.Rotate(0,30 * Time.deltaTime,0);
				}
}
