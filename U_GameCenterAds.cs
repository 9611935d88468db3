/*
 * Persistent singleton that holds platform and ad state. Awake keeps the first instance, clears
 * the debug override flags outside debug builds, and on iOS checks an in-app purchase to set
 * m_NoAds, creating the ad plugin only when ads have not been removed. The static helpers report
 * the platform with those overrides, return the banner height (zero when ads are removed or on
 * other platforms), and forward scores to U_Ranking. They read S, so Awake must have run first.
 */
using UnityEngine;

public class U_GameCenterAds : MonoBehaviour
{
	public static U_GameCenterAds		S;
	public string						m_GAD_Code;

	[HideInInspector]
	public static float					m_GameScreenWidth;
	[HideInInspector]
	public static float					m_GameScreenHeight;

	public bool							m_InApp_SandBox;
	[HideInInspector]
	// 광고 제거를 구입한 상태인가?
	public static bool					m_NoAds;

	public bool							m_ForceIOS;
	public bool							m_ForceAndroid;
	public bool							m_ForceController;
//----------------------------------------- -------------------------------------------------------

//----------------------------------------- -------------------------------------------------------
	void Awake()
	{
		if( S )
		{
			Destroy( gameObject );
			return ;
		}
		
		S = this;
		
		// In release builds, the inspector cannot force a platform, a controller, or sandbox
		// purchases.
		if( !Debug.isDebugBuild )
		{
			m_ForceIOS			= false;
			m_ForceAndroid		= false;
			m_ForceController	= false;
			m_InApp_SandBox		= false;
		}
		
		DontDestroyOnLoad( this );

		if( IsIOS() )
		{
			// The purchase check runs only if the plugin was created.
			if( UT_InAppPurchase_Plugin.Create() &&
				UT_InAppPurchase_Plugin.Check( "com.jalvevo.zombievstruck.noads1", m_InApp_SandBox ) )
			{
				m_NoAds = true;
			}
			
			if( !m_NoAds )
			{
				UT_Ad_Plugin.Create( m_GAD_Code );
			}
		}
	}
	void Start()
	{
	}
//----------------------------------------- -------------------------------------------------------
	public static void ReportScore( int Score )
	{
		U_Ranking.S.SendRanking( Score );
	}
//----------------------------------------- -------------------------------------------------------
	public static float GetAdHeight()
	{
		float		_AdHeight = 0;
		
		if( IsIOS() )
		{
			_AdHeight = m_NoAds ? 0 : UT_Ad_Plugin.GetHeight();
		}
		else if( IsAndroid() )
		{
			// On Android the height stays 0 unless UT_Android.S exists.
			if( UT_Android.S )
				_AdHeight = m_NoAds ? 0 : UT_Android.S.GetAdHeight();
		}
		
		return _AdHeight;
	}
	public static bool IsIOS()
	{
		return S.m_ForceIOS || ( Application.platform == RuntimePlatform.IPhonePlayer );
	}
	public static bool IsAndroid()
	{
		return S.m_ForceAndroid || ( Application.platform == RuntimePlatform.Android );
	}
	public static bool IsController_ON()
	{
		// Controls are on for a forced controller or for a real or forced iOS or Android platform.
		return S.m_ForceController || IsIOS() || IsAndroid();
	}
}
