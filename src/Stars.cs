/*
 * Hides star objects for a level according to its score. Each of the three stars in c is
 * deactivated when CoinsHandler.LevelScore[ShowOnQuest] is below its threshold in PoitsForStars.x,
 * y or z. For example, with thresholds (100, 200, 300) and a score of 250, only the third star is
 * hidden.
 */
using UnityEngine;

[System.Serializable]
public class Stars : MonoBehaviour {
	
	public int ShowOnQuest;
	public Vector3 PoitsForStars;
	
	/// <summary>
	/// Must hold three objects, because Start indexes 0 to 2.
	/// </summary>
	public GameObject[] c = new GameObject[3];

	// Use this for initialization
	public virtual void  Start () {
	
		if(CoinsHandler.LevelScore[ShowOnQuest] < PoitsForStars.x)
		c[0].SetActive(false);
		
		if(CoinsHandler.LevelScore[ShowOnQuest] < PoitsForStars.y)
		c[1].SetActive(false);
		
		if(CoinsHandler.LevelScore[ShowOnQuest] < PoitsForStars.z)
		c[2].SetActive(false);
	}
}
