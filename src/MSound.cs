using UnityEngine;

/// <summary>
/// A sound effect: plays the AudioSource on its object at the profile's volume, unless the
/// profile's sound is off.
/// </summary>
public class MSound : MonoBehaviour
{
	public void play()
	{
		if (MApplication.instance.profile.isSound)
		{
			AudioSource source = GetComponent<AudioSource> ();
			source.volume = MApplication.instance.profile.soundVolume;
			source.Play ();
		}
	}
}
