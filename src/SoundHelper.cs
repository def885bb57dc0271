/*
 * Plays the Sound/Cat_Meow clip from Resources once, at the world origin.
 */
using UnityEngine;

public static class SoundHelper
{
	public static void CatMeow()
	{
		AudioSource.PlayClipAtPoint(Resources.Load<AudioClip>("Sound/Cat_Meow"), Vector3.zero);
	}
}
