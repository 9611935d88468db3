/*
 * Purchase dialog that exists only on Android and is destroyed elsewhere. Show pauses the game and
 * animates it in; purchase and restore forward to U_BillingManager, and these and cancel or Escape
 * each hide it and unpause.
 */
using UnityEngine;

public class U_InAppDialog : MonoBehaviour
{
	public static U_InAppDialog		S;
	public U_UI_Click				m_Restore;
	public U_UI_Click				m_Purchase;
	public U_UI_Click				m_Cancel;
	
	private UT_TransformMotion		m_Motion;
	//------------------------------------------------------------------------------------------------------
	void Awake()
	{
		if( !U_GameCenterAds.IsAndroid() )
		{
			Destroy( gameObject );
			return ;
		}
		
		S				= this;
		m_Motion		= GetComponent<UT_TransformMotion>();
		
		gameObject.SetActive( false );
	}
	public void Show()
	{
		// Show is ignored while a motion plays, but Hide has no such check.
		if( m_Motion.m_Playing )
			return ;
		
		U_GameMenu.SetPause( true );
		m_Motion.MotionStart( "Ani_InAppShow" );
		m_Motion.m_AutoInactive = false;
	}
	void Hide()
	{
		U_GameMenu.SetPause( false );
		m_Motion.MotionStart( "Ani_InAppBack" );
		m_Motion.m_AutoInactive = true;
	}
	void Update()
	{
		if( m_Purchase.IsClicked() )
		{
			U_BillingManager.S.Purchase();
			Hide();
		}
		
		if( m_Restore.IsClicked() )
		{
			U_BillingManager.S.Restore();
			Hide();
		}
		
		if( m_Cancel.IsClicked() || Input.GetKeyDown( KeyCode.Escape ) )
		{
			Hide();
		}
	}
}
