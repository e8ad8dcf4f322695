using UnityEngine;

/// <summary>
/// Keeps where the characters (objects tagged NPC) of a scene stood at the last save, and puts them
/// back there when that save is loaded.
/// </summary>
public static class NPCHandler
{
	static string Key(GameObject Npc)
	{
		return "NPC_" + GameStat.SavedSceneName + "_" + Npc.name;
	}

	public static void SaveCharacters()
	{
		foreach (GameObject Npc in GameObject.FindGameObjectsWithTag("NPC"))
		{
			PlayerPrefs.SetFloat(Key(Npc) + "_x", Npc.transform.position.x);
			PlayerPrefs.SetFloat(Key(Npc) + "_y", Npc.transform.position.y);
			PlayerPrefs.SetFloat(Key(Npc) + "_z", Npc.transform.position.z);
		}
	}

	public static void LoadCharacters()
	{
		foreach (GameObject Npc in GameObject.FindGameObjectsWithTag("NPC"))
		{
			if (PlayerPrefs.HasKey(Key(Npc) + "_x"))
			{
				Npc.transform.position = new Vector3(PlayerPrefs.GetFloat(Key(Npc) + "_x"), PlayerPrefs.GetFloat(Key(Npc) + "_y"), PlayerPrefs.GetFloat(Key(Npc) + "_z"));
			}
		}
	}
}
