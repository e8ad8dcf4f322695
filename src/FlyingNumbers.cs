using UnityEngine;

/// <summary>
/// Shows a number or a short word that rises and fades over one second; a new one replaces it.
/// </summary>
[System.Serializable]
public class FlyingNumbers : MonoBehaviour
{
	public GUIStyle NumberStyle;
	[System.NonSerialized]
	public static string Shown = string.Empty;
	[System.NonSerialized]
	public static float Timer;

	public static void ShowN(int N)
	{
		ShowN("" + N);
	}

	public static void ShowN(string N)
	{
		Shown = N;
		Timer = 1;
	}

	public virtual void Update()
	{
		if (Timer > 0)
		{
			Timer -= Time.unscaledDeltaTime;
		}
	}

	public virtual void OnGUI()
	{
		if (Timer > 0)
		{
			Color Was = GUI.color;
			GUI.color = new Color(Was.r, Was.g, Was.b, Timer);
			GUI.Label(new Rect(Screen.width * 0.45f, Screen.height * (0.3f + 0.2f * Timer), Screen.width * 0.1f, Screen.height * 0.1f), Shown, NumberStyle);
			GUI.color = Was;
		}
	}
}
