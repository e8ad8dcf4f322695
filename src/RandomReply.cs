/*
 * When GameStat.ConvState reaches InputDialogeID, shows one random Variant and moves ConvState to
 * that reply's ID. ExcludePrev avoids the last pick stored under a PlayerPrefs key shared by all
 * instances. In TimeToTime mode, a new pick is allowed 60 seconds after the state moves on.
 */
using UnityEngine;

[System.Serializable]
public class RandomReply : MonoBehaviour
{
public int InputDialogeID;
private int Count;
private int Choise = -1;
private int RandomVal;
public RandMode RandomQuestMode;
public bool ExcludePrev;
bool ReplyChosen;
float TimeToReset;
public GameObject[] Variants = new GameObject[10];

	public virtual void Update ()
	{
		if(InputDialogeID == GameStat.ConvState)
		{
			if(ReplyChosen == false)
			{
				Count = Variants.Length -1;
				Choise = 0;
				ReplyChosen = true;
				TimeToReset = 60;
				for(;Count > -1; Count -- )
				{
					if(Variants[Count] != null)
					{
						Choise ++;
						Variants[Count].SetActive(false);
					}
				}
				
				if(Choise > 0)
				{
					// The result runs from 0 to Choise-1 and indexes Variants directly, so the
					// filled slots must be the first ones. With three variants and a stored 2, a
					// roll of 2 wraps to 0.
					RandomVal = Random.Range(0,Choise);
					
					if(ExcludePrev == true)
					{
						if(PlayerPrefs.GetInt("RandRepCheck") == RandomVal)
						{
							if(RandomVal < Choise-1)
							{
								RandomVal++;
							}
							else
							{
								RandomVal = 0;
							}
						}
					}
					
					Variants[RandomVal].SetActive(true);
					
					GameStat.ConvState = Variants[RandomVal].GetComponent<ReplyAndAnswers>().GetID();
					if(ReplyChosen == true)
					{
						PlayerPrefs.SetInt("RandRepCheck",RandomVal);
					}
				}
			}
			else if(Choise > 0)
			{
				GameStat.ConvState = Variants[RandomVal].GetComponent<ReplyAndAnswers>().GetID();
			}
		}
		else
		{
			if(RandomQuestMode == RandMode.TimeToTime)
			{
				if(TimeToReset > 0)
				{
					TimeToReset -= Time.deltaTime;
				}
				else
				{
					ReplyChosen = false;
				}
			}
		}
	}
}
