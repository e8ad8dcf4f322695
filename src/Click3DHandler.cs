/*
 * Forwards AddVal to the method named CallFunction on CallObject through SendMessage when Click is
 * invoked.
 */
using UnityEngine;

public class Click3DHandler : MonoBehaviour {

    public GameObject CallObject;
    public string CallFunction;
    public int AddVal;

    void Start() {

    }

    void Update() {

    }

    void Click() {
        CallObject.SendMessage(CallFunction, AddVal);
    }
}
