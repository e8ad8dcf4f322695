/*
 * Holds per-tile data: four side labels and four connection labels in up, down, left, right order,
 * plus one flag per side.
 */
using UnityEngine;

public class ObjectInfo : MonoBehaviour
{
	public float Distance;
	public string[] OwnSidesUpDownLeftRight = new string[4];
	public string[] ConnectWithUpDownLeftRight = new string[4];
	public bool[] CanNotBeEmpty = new bool[4];
}
