/*
 * Every 21 frames, reads the current state of one main or side quest from GameStat and walks
 * QuestObjects from the end. It activates each assigned object whose rule passes and deactivates
 * it otherwise; entries with no object are skipped.
 */
using UnityEngine;
using System;

public class QuestDependentObject : MonoBehaviour
{
	public QuestS QuestType = QuestS.MainQuests;
	public int QuestID = 0;
	int QuestIDCurrentState = 0;
	int Check = 0;
	[Serializable]
	public class QuestObjeccts
	{
		public GameObject Object;
		public int QuestIDState;
		public string Name = "";
		public QuestL QuestLogic = QuestL.ShowIfQuestStateSameOrMore;
	}
	public QuestObjeccts[] QuestObjects = new QuestObjeccts[100];
	public enum QuestL
	{
		ShowIfQuestStateSameOrMore = 0,
		ShowIfQuestStateSame = 1
	}
	public enum QuestS
	{
		MainQuests = 0,
		SideQuests = 1
	}
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Check < 1) {Check = 20; CheckQuest();} else {Check--;}
	}
	int Count;
	void CheckQuest()
	{
		if (QuestType == QuestS.MainQuests) {QuestIDCurrentState = GameStat.mainQuest[QuestID];}
		if (QuestType == QuestS.SideQuests) {QuestIDCurrentState = GameStat.sideQuest[QuestID];}
		Count = QuestObjects.Length - 1;
		while (Count > -1)
		{
			if (QuestObjects[Count].Object != null)
			{
				if (QuestObjects[Count].QuestLogic == QuestL.ShowIfQuestStateSameOrMore)
				{
					// Treats states as progress: with QuestIDState 2 the object shows at state 2
					// or higher and hides at 0 or 1.
					if (QuestIDCurrentState >= QuestObjects[Count].QuestIDState) {QuestObjects[Count].Object.SetActive(true);}
					else {QuestObjects[Count].Object.SetActive(false);}
				}
				if (QuestObjects[Count].QuestLogic == QuestL.ShowIfQuestStateSame)
				{
					// Exact match only: with QuestIDState 2 it shows at state 2 and hides again at
					// 3.
					if (QuestIDCurrentState == QuestObjects[Count].QuestIDState) {QuestObjects[Count].Object.SetActive(true);}
					else {QuestObjects[Count].Object.SetActive(false);}
				}
			}
			Count--;
		}
	}
}
