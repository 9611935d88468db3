/*
 * Moves a crow toward the player's current position each frame while bobbing it on a vertical sine
 * wave, and plays a "crow" sound at random intervals drawn from U_CrowManager's range. When
 * m_Explosion is set, it spawns the explosion prefab, disables its collider, deactivates itself
 * and schedules its own destruction three seconds later.
 */
using UnityEngine;

public class U_Crow : MonoBehaviour
{
	private Transform		_transform;
	public float			m_Speed		= 60;

	public float			m_SinSpeed	= 6;
 	public float			m_SinSize	= 10;

	public GameObject		m_ExplosionPrefab;
	public bool				m_Explosion;

	private float			m_SoundTime;

	/// <summary>
	/// Base path without the sine offset, so the bob is added fresh each frame instead of
	/// accumulating.
	/// </summary>
	private Vector3			m_Pos;
	//------------------------------------------------------------------------------------------------------

	//------------------------------------------------------------------------------------------------------
	void Start()
	{	
		_transform		= transform;
		m_Pos			= _transform.position;
		m_SoundTime		= Time.time + Random.Range( U_CrowManager.S.m_SoundTimeMin, U_CrowManager.S.m_SoundTimeMax );
	}

	//------------------------------------------------------------------------------------------------------
	void Update()
	{		
		if( U_GameMenu.IsPause() )
			return;
		
		if( Time.time >= m_SoundTime )
		{
			m_SoundTime = Time.time + Random.Range( U_CrowManager.S.m_SoundTimeMin, U_CrowManager.S.m_SoundTimeMax );
			U_Sound.S.Play( "crow" );
		}
		
		// Recomputed every frame, so the crow homes on wherever the player is now.
		Vector3 Dir = ( U_Player.S._transform.position - _transform.position ).normalized;

		Vector3		SinPos = Vector3.zero;
		// Repeat keeps the phase within one cycle; with m_SinSpeed 6 a full bob takes about 1.05
		// seconds, with an amplitude of m_SinSize.
		SinPos.y		= Mathf.Sin( Mathf.Repeat( Time.time * m_SinSpeed, 2 * Mathf.PI ) ) * m_SinSize;
		
		m_Pos			+= Dir * m_Speed * Time.smoothDeltaTime;
		_transform.position	= m_Pos + SinPos;
		
		// The public flag is cleared before Explosion runs, so one request causes one explosion.
		if( m_Explosion )
		{
			m_Explosion = false;
			Explosion();
		}
	}
	
	//------------------------------------------------------------------------------------------------------
	void Explosion()
	{
		Vector3		Pos	= _transform.position;
		GameObject	Obj	= Instantiate( m_ExplosionPrefab, Pos, Quaternion.identity ) as GameObject;
		Obj.hideFlags	= HideFlags.HideInHierarchy;
		collider.enabled	= false;
		Invoke( "DelayDestroy", 3 );
		gameObject.SetActive( false );
	}
	void DelayDestroy()
	{
		Destroy( gameObject );
	}
}
