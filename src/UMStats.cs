using UnityEngine;

/// <summary>
/// Shared GUI looks. The inspector values are copied into the statics in Awake, the way CoinsHandler
/// does; Portrait tells whether the screen is taller than wide.
/// </summary>
[System.Serializable]
public class UMStats : MonoBehaviour
{
	public GUIStyle IMGStyle;
	public GUIStyle LLOStyle;
	public GUIStyle EGUIStyle;
	public GUIStyle SWLOStyle;
	public GUIStyle AMGStyle;
	public Texture2D BPcTexture;
	public Texture2D RTeTexture;
	[System.NonSerialized]
	public static GUIStyle IMG = new GUIStyle(), LLO = new GUIStyle(), EGUI = new GUIStyle(), SWLO = new GUIStyle(), AMG = new GUIStyle();
	[System.NonSerialized]
	public static Texture2D BPc, RTe;
	[System.NonSerialized]
	public static bool Portrait;

	public virtual void Awake()
	{
		IMG = IMGStyle;
		LLO = LLOStyle;
		EGUI = EGUIStyle;
		SWLO = SWLOStyle;
		AMG = AMGStyle;
		BPc = BPcTexture;
		RTe = RTeTexture;
	}

	public virtual void Update()
	{
		Portrait = Screen.height > Screen.width;
	}
}
