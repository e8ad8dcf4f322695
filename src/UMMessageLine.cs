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
	public static float MassageTimer;
	[System.NonSerialized]
	public static string[] Massage = new string[2];
	[System.NonSerialized]
	public static float ShowTimeS = 3;

	public virtual void Awake()
	{
		ShowTimeS = ShowTime;
	}

	public static void ShowMsg(string En, string Ru)
	{
		Massage[0] = En;
		Massage[1] = Ru;
		MassageTimer = ShowTimeS;
	}

	public static void ShowMsg(string Msg)
	{
		ShowMsg(Msg, Msg);
	}

	public virtual void Update()
	{
		if (MassageTimer > 0)
		{
			MassageTimer -= Time.unscaledDeltaTime;
		}
	}

	public virtual void OnGUI()
	{
		if (MassageTimer > 0)
		{
			GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.8f, Screen.height * 0.08f), Massage[GameStat.Lang], MessageStyle);
		}
	}
}
