/*
 * Every eleventh frame, sets a target object (itself by default) from shared game state.
 * PlayerRole mode hides it when the roles match. MainQuest mode shows it only while that main
 * quest equals StateOfQuest.
 */
using UnityEngine;

public class HideOnCondition : MonoBehaviour
{
	public enum ChO	{
					PlayerRole = 0,
					MainQuest = 1
					}
	public ChO CheckValue = ChO.PlayerRole;
	public int PlayerRole;
	
	public int Quest;
	public int StateOfQuest;
	public GameObject Object;
	int Count;
	// Use this for initialization
	void Start ()
	{
		if (Object == null) {Object = gameObject;}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Count > 0) {Count--;} else {Count = 10; Proccess();}
	}
	void Proccess()
	{
		if (CheckValue == ChO.PlayerRole && PlayerRole == GameStat.PlayerRole)
		{
			Object.SetActive(false);
		}
		if (CheckValue == ChO.MainQuest)
		{
			if (GameStat.mainQuest[Quest] == StateOfQuest)
			{
				Object.SetActive(true);
			}
			else
			{
				Object.SetActive(false);
			}
		}
	}
}
