/*
 * Holds settings filled in the Inspector: a start height, a tile size and a list of tile prefabs.
 * It has no behaviour of its own.
 */
using UnityEngine;

public class GenCollection : MonoBehaviour{
	public float StartPointY;
	public float ObjectSize = 15f;
	public GameObject[] TileObjects = new GameObject[100];
}
