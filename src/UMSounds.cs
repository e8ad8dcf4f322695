using UnityEngine;

/// <summary>
/// Plays the game's sounds by number through one AudioSource on this object.
/// </summary>
[System.Serializable]
public class UMSounds : MonoBehaviour
{
	public AudioClip[] Sounds = new AudioClip[20];
	[System.NonSerialized]
	public static AudioClip[] SoundsS = new AudioClip[0];
	[System.NonSerialized]
	public static AudioSource Source;

	public virtual void Awake()
	{
		SoundsS = Sounds;
		Source = GetComponent<AudioSource>();
		if (Source == null)
		{
			Source = gameObject.AddComponent<AudioSource>();
		}
	}

	/// <summary>
	/// A number with no clip, or no UMSounds in the scene, plays nothing.
	/// </summary>
	public static void SoundPlay(int N)
	{
		if (Source != null && N < SoundsS.Length && SoundsS[N] != null)
		{
			Source.clip = SoundsS[N];
			Source.Play();
		}
	}
}
