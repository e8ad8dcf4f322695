using UnityEngine;

/// <summary>
/// The message line: the last message, in the language of GameStat.Lang, stays on screen for
/// ShowTime seconds of real time, so it also times out while a conversation pauses the game.
/// </summary>
[System.Serializable]
public class UMMessageLine : MonoBehaviour
{
	public GUIStyle MessageStyle;
	public float ShowTime = 3;
	[System.NonSerialized]
	public static float MessageTimer;
	[System.NonSerialized]
	public static string[] Message = new string[2];
	[System.NonSerialized]
	public static float ShowTimeS = 3;

	public virtual void Awake()
	{
		ShowTimeS = ShowTime;
	}

	public static void ShowMsg(string En, string Ru)
	{
		Message[0] = En;
		Message[1] = Ru;
		MessageTimer = ShowTimeS;
	}

	public static void ShowMsg(string Msg)
	{
		ShowMsg(Msg, Msg);
	}

	public virtual void Update()
	{
		if (MessageTimer > 0)
		{
			MessageTimer -= Time.unscaledDeltaTime;
		}
	}

	public virtual void OnGUI()
	{
		if (MessageTimer > 0)
		{
			GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.8f, Screen.height * 0.08f), Message[GameStat.Lang], MessageStyle);
		}
	}
}
