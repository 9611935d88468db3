/*
 * Awake sets the master volume from the saved SOUND int, which is 1 when nothing is saved. Play
 * plays each m_Clips entry whose name matches as a one-shot on the AudioSource, and plays nothing
 * when no entry matches.
 */
using UnityEngine;

public class U_Sound : MonoBehaviour
{
	public static U_Sound	S;
	public AudioClip[]		m_Clips;
	//------------------------------------------------------------------------------------------------------

	//------------------------------------------------------------------------------------------------------
	void Awake()
	{
		S = this;

		// saved by U_GameMenu
		AudioListener.volume = PlayerPrefs.GetInt( "SOUND", 1 );
	}
	public void Play( string Name )
	{
		foreach( AudioClip Clip in m_Clips )
		{
			if( Clip.name == Name )
				audio.PlayOneShot( Clip );
		}
	}
}
