/*
 * Spawns crow prefabs at its own position at random intervals that shrink as play goes on.
 * m_LevelTime rises from 0 while the background is measuring distance, and UpdateTime lerps the
 * interval range from [m_TimeMin, m_TimeMax] toward [m_MaxTimeMin, m_MaxTimeMax] by it.
 * ResetObject restores the ranges saved in Start, resets the level and removes existing crows,
 * while U_Crow reads the sound interval range through S.
 */
using UnityEngine;

public class U_CrowManager : MonoBehaviour
{
	public static U_CrowManager	S;
	private Transform			_transform;
	public GameObject			m_CrowPrefab;
	private float				m_Time;
	public float				m_TimeMin		= 3;
	public float				m_TimeMax		= 5;
	public float				m_MaxTimeMin	= 2;
	public float				m_MaxTimeMax	= 4;
	public float				m_SoundTimeMin	= 3;
	public float				m_SoundTimeMax	= 5;
	public float				m_LevelUpSpeed	= 5;		// 값이 클수록 느리게 레벨이 올라간다.
	private float				m_oTimeMin;
	private float				m_oTimeMax;
	private float				m_oMaxTimeMin;
	private float				m_oMaxTimeMax;
	public float				m_LevelTime;
	
	//------------------------------------------------------------------------------------------------------
	void Start()
	{
		S				= this;
		_transform		= transform;

		m_oTimeMin		= m_TimeMin;
		m_oTimeMax		= m_TimeMax;
		m_oMaxTimeMin	= m_MaxTimeMin;
		m_oMaxTimeMax	= m_MaxTimeMax;

		m_LevelTime		= 0;
		UpdateTime();
	}
	void UpdateTime()
	{
		// Lerp clamps the level to 0..1; at level 0.5 with the default values, the range is 2.5 to
		// 4.5 seconds, and beyond level 1 it stays at the max range.
		float			SpawnTimeMin = Mathf.Lerp( m_TimeMin, m_MaxTimeMin, m_LevelTime );
		float			SpawnTimeMax = Mathf.Lerp( m_TimeMax, m_MaxTimeMax, m_LevelTime );
		
		m_Time			= Time.time + Random.Range( SpawnTimeMin, SpawnTimeMax );
	}
	void Update()
	{
		if( U_GameMenu.IsPause() )
			return;
		
		if( U_BG_Loop.S )
		{
			// Spawning and leveling stop in scene mode and before measurement starts; without a
			// U_BG_Loop, they run unconditionally.
			if( U_BG_Loop.S.m_SceneMode || !U_BG_Loop.S.m_TotalValueStart )
				return ;
		}
		
		// The level rises by 1 every 60 × m_LevelUpSpeed seconds, which is 300 seconds at the
		// default of 5.
		m_LevelTime		+= Time.deltaTime * ( 1 / ( 60 * m_LevelUpSpeed ) );

		if( Time.time >= m_Time )
		{			
			UpdateTime();
			GameObject	Obj = Instantiate( m_CrowPrefab, _transform.position, Quaternion.identity ) as GameObject;
			Obj.hideFlags	= HideFlags.HideInHierarchy;
		}
	}
	public void ResetObject()
	{
		m_TimeMin		= m_oTimeMin;
		m_TimeMax		= m_oTimeMax;
		m_MaxTimeMin	= m_oMaxTimeMin;
		m_MaxTimeMax	= m_oMaxTimeMax;
		m_LevelTime		= 0;
		UpdateTime();
		
		// FindObjectsOfType returns only active objects, so exploded crows that are already
		// deactivated are left to their own delayed destroy.
		U_Crow[]		Objs = FindObjectsOfType( typeof( U_Crow ) ) as U_Crow[];
		foreach( U_Crow Obj in Objs )
			Destroy( Obj.gameObject );
	}
}
