/*
 * MotionStart activates the object and sets m_Playing, and Update then advances a single effect
 * each frame until it ends. With a clip name, it waits out the delay and then plays that clip.
 * With no name, it ramps the material alpha instead. At the end, m_Playing clears and
 * m_AutoInactive deactivates the object.
 */
using UnityEngine;

// Plays a named clip of the object's Animation after a delay, or with no name fades the renderer's alpha.
public class UT_TransformMotion : MonoBehaviour
{
	public bool		m_StartInactive;
	public bool		m_AutoInactive;
	public float	m_AlphaSpeed	= 1;
	[HideInInspector]
	public bool		m_Playing;

	private string	m_Name;
	private float	m_StartTime;
	private float	m_DelayTime;
	private bool	m_Waiting;
	//------------------------------------------------------------------------------------------------------

	//------------------------------------------------------------------------------------------------------
	void Start()
	{
		if( m_StartInactive )
			gameObject.SetActive( false );
	}
	public void SetDelayTime( float DelayTime )
	{
		m_DelayTime = DelayTime;
	}
	public void MotionStart( string Name )
	{
		MotionStart();
		m_Name		= Name;
		m_StartTime	= Time.time;
		// This clears any earlier SetDelayTime, so a delay must be set after this call to have any
		// effect.
		m_DelayTime	= 0;
		m_Waiting	= true;
	}
	public void MotionStart()
	{
		gameObject.SetActive( true );
		m_Name		= null;
		m_Playing	= true;
	}
	//------------------------------------------------------------------------------------------------------

	//------------------------------------------------------------------------------------------------------
	void Update()
	{
		if( !m_Playing )
			return;

		if( m_Name == null )
		{
			Color	FadeColor = renderer.material.color;
			// A negative m_AlphaSpeed fades out. At speed 1 and 60 fps, alpha gains about 0.017 a
			// frame, so going from 0 to 1 takes one second.
			FadeColor.a = Mathf.Clamp01( FadeColor.a + m_AlphaSpeed * Time.deltaTime );
			renderer.material.color = FadeColor;
			// The fade ends only once the clamp has pinned alpha at exactly 0 or 1.
			if( FadeColor.a > 0 && FadeColor.a < 1 )
				return;
		}
		else if( m_Waiting )
		{
			if( Time.time < m_StartTime + m_DelayTime )
				return;
			m_Waiting = false;
			animation.Play( m_Name );
			return;
		}
		else if( animation.isPlaying )
			return;

		m_Playing = false;
		if( m_AutoInactive )
			gameObject.SetActive( false );
	}
}
