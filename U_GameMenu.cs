/*
 * Runs the in-game pause menu. Each frame it moves m_Pivot below the ad banner plus a UI margin,
 * and a menu click fades in the frame and animates the buttons in with staggered delays. While
 * paused, it handles main menu (reload with fast start), retry, resume or Escape, and the sound
 * toggle. The static m_Pause flag, set through SetPause, is what other scripts read through
 * IsPause, and SetPause also stops or resumes the player's audio.
 */
using UnityEngine;

public class U_GameMenu : MonoBehaviour
{	
	//------------------------------------------------------------------------------------------------------
	public static U_GameMenu		S;
	private U_UI_Click				m_Menu;
	
	//------------------------------------------------------------------------------------------------------
	// safeframe
	private UT_TransformMotion		m_Frame;
	public Transform				m_Pivot;
	private Vector3					m_PivotPos;
	private float					m_oY;
	private bool					m_Show;
	
	// buttons
	private U_UI_Click[]			m_Buttons	= new U_UI_Click[4];
	
	// is paused
	public static bool				m_Pause;
	//------------------------------------------------------------------------------------------------------
	
	//------------------------------------------------------------------------------------------------------
	public float					m_DefaultHeight;
	public float					m_UIHeight;
	//debug
	public float					m_DebugAdHeight;
	//------------------------------------------------------------------------------------------------------
	
	//------------------------------------------------------------------------------------------------------
	void Awake()
	{
		S = this;
		// Static fields survive scene loads, so a pause left over from the previous scene is
		// cleared here.
		SetPause( false );
	}
	void Start()
	{
		m_Menu = GetComponentInChildren<U_UI_Click>();
		// resizing
		m_PivotPos = m_Pivot.localPosition;
		
		// safe frame
		GameObject		Obj = GameObject.Find( "Frame" );
		if( Obj )
		{
			m_Frame = Obj.GetComponent<UT_TransformMotion>();
		}

		m_Buttons[0]	= GameObject.Find( "/@UI_Planes/btn_mainmenu" ).GetComponent<U_UI_Click>();
		m_Buttons[1]	= GameObject.Find( "/@UI_Planes/btn_retry" ).GetComponent<U_UI_Click>();
		m_Buttons[2]	= GameObject.Find( "/@UI_Planes/btn_play" ).GetComponent<U_UI_Click>();
		m_Buttons[3]	= GameObject.Find( "/@UI_Planes/btn_sound2" ).GetComponent<U_UI_Click>();

		foreach( U_UI_Click Button in m_Buttons )
		{
			if( Button )
			{
		 		// Each button gets a motion that starts inactive, so the buttons stay hidden until
		 		// the menu opens.
		 		Button.gameObject.AddComponent<UT_TransformMotion>().m_StartInactive = true;
			}
		}

		// 메뉴 씬에서는 메뉴 버튼을 감춘다.
		if( GameObject.Find( "/@MenuScene" ) )
		{
			gameObject.SetActive( false );
		}
	}
	public void ResetHeight()
	{
	}
	public void StartMenu()
	{
		// Only when neither iOS nor Android applies is the sound button destroyed, and its slot is
		// nulled so later loops skip it.
		if( U_GameCenterAds.IsIOS() || U_GameCenterAds.IsAndroid() )
		{
		}
		else
		{
			Destroy( m_Buttons[3].gameObject );
			m_Buttons[3] = null;
		}
	}
	void Update()
	{
		// resizing ios(ad)
		float			BannerHeight = U_GameCenterAds.GetAdHeight();
		UT2_UI_Camera	Camera = FindObjectOfType( typeof( UT2_UI_Camera ) ) as UT2_UI_Camera;
		// Example: a banner of 50 px, m_UIHeight 100 and m_Rate 2 give 100, which beats the
		// default of 80 (160 / 2); the pivot's y becomes the world y at that many pixels below the
		// top of the screen.
		BannerHeight += m_UIHeight / Camera.m_Rate;
		
		float			Height = m_DefaultHeight / Camera.m_Rate;
		if( BannerHeight < Height )
			BannerHeight = Height;
		
		Vector3			ResizingPos = UT_UI_Camera.S.camera.ScreenToWorldPoint( new Vector3( 0, Screen.height - BannerHeight, UT_UI_Camera.S.camera.nearClipPlane ) );
		Vector3			Pos = m_Pivot.position;
		Pos.y		= ResizingPos.y;
		m_Pivot.position = Pos;

		// The menu opens only while unpaused and not already shown.
		if( m_Menu.IsClicked() && !IsPause() && !m_Show )
		{
			if( m_Frame )
			{
				m_Frame.m_AlphaSpeed = 1;
				m_Frame.MotionStart();
			}
			
			m_Show = true;
			SetPause( true );
			
			float			DelayTime = 0;
			foreach( U_UI_Click Button in m_Buttons )
			{
				if( !Button )
					continue;
				
				UT_TransformMotion		Motion = Button.gameObject.GetComponent<UT_TransformMotion>();
				Motion.m_AutoInactive	= false;
				Motion.MotionStart( "ani_show" );
				Motion.SetDelayTime( DelayTime );
				// Buttons start their show animations 0.2 seconds apart.
				DelayTime				+= 0.2f;
			}
			if( m_Buttons[3] )
				m_Buttons[3].SetOn( AudioListener.volume > 0 );
		}
		
		// Button handling runs only while paused, which includes pauses set by other dialogs.
		if( !IsPause() )
			return ;

		if( m_Buttons[0].IsClicked() )
		{
			U_FastStart.S.m_FastStart = true;
			// The flag is set on the persistent U_FastStart object before the current scene
			// reloads.
			Application.LoadLevel( Application.loadedLevelName );
		}
		if( m_Buttons[1].IsClicked() )
		{
			GameRetry();
			HideMenu();
		}
		if( m_Buttons[2].IsClicked() || Input.GetKeyDown( KeyCode.Escape ) )
		{
			HideMenu();
		}
		if( m_Buttons[3] && m_Buttons[3].IsClicked() )
		{
			// m_On holds the toggle state after the click; the volume mirrors it and is saved
			// under "SOUND".
			AudioListener.volume = m_Buttons[3].m_On ? 1 : 0;
			
			// save
			PlayerPrefs.SetInt( "SOUND", m_Buttons[3].m_On ? 1 : 0 );
			PlayerPrefs.Save();
		}
	}
	
	//------------------------------------------------------------------------------------------------------
	public static void GameRetry()
	{
		// Resets the background first, which also starts distance measurement, then the crows and
		// monster if they exist, the rockets, the player and the army.
		U_BG_Loop.S.ResetObject();
		
		if( U_CrowManager.S )
		{
			U_CrowManager.S.ResetObject();
		}
		
		U_Rocket.ResetObject();
		
		U_Player.S.ResetObject();
		
		if( U_Monster.S )
			U_Monster.S.ResetObject();
		
		U_Army.S.ResetObject();
	}
	void HideMenu()
	{
		if( !m_Show )
			return ;
		
		if( m_Frame )
		{
			m_Frame.m_AlphaSpeed = -1;
			m_Frame.MotionStart();
		}
		
		m_Show = false;
		SetPause( false );
		
		foreach( U_UI_Click Button in m_Buttons )
		{
			if( !Button )
				continue;
			
			UT_TransformMotion		Motion = Button.gameObject.GetComponent<UT_TransformMotion>();
			Motion.m_AutoInactive	= true;
			Motion.MotionStart( "ani_hide" );
		}
	}
	/// <summary>
	/// Stops the player's audio when pausing and plays it when resuming, but only if a player
	/// exists.
	/// </summary>
	public static void SetPause( bool Pause )
	{
		if( U_Player.S )
		{
			if( Pause )
				U_Player.S.audio.Stop();
			else
				U_Player.S.audio.Play();
		}
		
		m_Pause = Pause;
	}
	public static bool IsPause()
	{
		return m_Pause;
	}}
