/*
 * Shows an exit confirmation with UT_TransformMotion animations and pauses the game while it is
 * up; the exit button quits the application, and cancel or Escape hides it and unpauses. Awake
 * deactivates the object so it starts hidden, and m_Show stops repeated show or hide calls.
 */
using UnityEngine;

public class U_ExitDialog : MonoBehaviour
{
	public static U_ExitDialog		S;
	public U_UI_Click				m_Exit;
	public U_UI_Click				m_Cancel;

	private UT_TransformMotion		m_Motion;
	private bool					m_Show;
	//------------------------------------------------------------------------------------------------------
	void Awake()
	{
		S				= this;
		m_Motion		= GetComponent<UT_TransformMotion>();
		
		gameObject.SetActive( false );
	}
	public void Show()
	{
		// Requests are ignored while a motion is still playing.
		if( m_Motion.m_Playing )
			return ;
		
		if( m_Show )
			return ;
		
		U_GameMenu.SetPause( true );
		m_Motion.MotionStart( "Ani_InAppShow" );
		m_Motion.m_AutoInactive = false;
		
		m_Show = true;
	}
	void Hide()
	{
		if( !m_Show )
			return ;
		
		U_GameMenu.SetPause( false );
		m_Motion.MotionStart( "Ani_InAppBack" );
		m_Motion.m_AutoInactive = true;
		
		m_Show = false;
	}
	void Update()
	{
		// Clicks and Escape are polled only while the object is active.
		if( m_Exit.IsClicked() )
		{
			Application.Quit();
		}
		
		if( m_Cancel.IsClicked() || Input.GetKeyDown( KeyCode.Escape ) )
		{
			Hide();
		}
	}
}
