/*
 * Shows a three-slot carousel. Start makes one inactive child instance per prefab in Items. Each
 * frame, Update poses the selected instance and its two neighbours on the Places markers, hides
 * the rest, and enables only the matching entry of DependentItems. Change is the only way the
 * selection moves.
 */
using UnityEngine;

public class Carousel : MonoBehaviour {

    int ShowingItem;

    public GameObject[] Places = new GameObject[3];
    public GameObject[] Items = new GameObject[10];
    public GameObject[] DependentItems = new GameObject[10];
    public GameObject[] GeneratedItems = new GameObject[10];

    int Count;

	void Start () {
        // GeneratedItems must be at least as long as Items; an instance already assigned in
        // GeneratedItems is reused, and is only reparented and hidden.
        Count = Items.Length-1;
        while (Count > -1) {
            if (Items[Count] != null) {
                if (GeneratedItems[Count] == null) {
                    GeneratedItems[Count] = Instantiate(Items[Count]);
                }
                GeneratedItems[Count].transform.parent = gameObject.transform;
                GeneratedItems[Count].SetActive(false);
            }
            Count -= 1;
        }
	}

    /// <summary>
    /// Example with ShowingItem 3: instance 3 goes to Places[0], 4 to Places[1], 2 to Places[2],
    /// and every other one is deactivated; with ShowingItem 0 only two slots fill, since index -1
    /// never occurs.
    /// </summary>
    void Update() {
        Count = GeneratedItems.Length - 1;
        while (Count > -1) {
            if (Count == ShowingItem) {
                if (GeneratedItems[Count] != null) {
                    GeneratedItems[Count].SetActive(true);
                    GeneratedItems[Count].transform.position = Places[0].transform.position;
                    GeneratedItems[Count].transform.rotation = Places[0].transform.rotation;
                }
            }
            else if (Count == ShowingItem + 1) {
                if (GeneratedItems[Count] != null) {
                    GeneratedItems[Count].SetActive(true);
                    GeneratedItems[Count].transform.position = Places[1].transform.position;
                    GeneratedItems[Count].transform.rotation = Places[1].transform.rotation;
                }
            }
            else if (Count == ShowingItem - 1) {
                if (GeneratedItems[Count] != null) {
                    GeneratedItems[Count].SetActive(true);
                    GeneratedItems[Count].transform.position = Places[2].transform.position;
                    GeneratedItems[Count].transform.rotation = Places[2].transform.rotation;
                }
            }
            else {
                if (GeneratedItems[Count] != null) {
                    GeneratedItems[Count].SetActive(false);
                }
            }            
            Count -= 1;
        }

        // DependentItems are toggled by index alone, with no placement.
        Count = DependentItems.Length - 1;
        while (Count > -1) {
            if (DependentItems[Count] != null) {
                if (Count == ShowingItem) {
                    DependentItems[Count].SetActive(true);
                }
                else {
                    DependentItems[Count].SetActive(false);
                }
            }
            Count -= 1;
        }
    }
    /// <summary>
    /// Val is stored unchecked; a value outside the arrays leaves at most one neighbour visible.
    /// </summary>
    public void Change(int Val) {
        ShowingItem = Val;
    }
}
