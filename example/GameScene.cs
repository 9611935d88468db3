// The host's part: builds the game's scene in code, as Unity would load it from the scene file. The art is blank placeholders.
using UnityEngine;

public static class GameScene
{
	public const string	Level	= "Game";

	/// <summary>
	/// Registers Build under the level name, then loads it. Called outside Engine.Step, the load
	/// runs at once: unkept root objects are destroyed, Build runs, and then each root tree is
	/// woken.
	/// </summary>
	public static void Load()
	{
		// Registration must come first, because LoadLevel looks the builder up by name and throws
		// on a name it does not know.
		Application.RegisterLevel( Level, Build );
		Application.LoadLevel( Level );
	}

	// Awake runs in this order once the whole scene is built.
	public static void Build()
	{
		Make( "@FastStart" ).AddComponent<U_FastStart>();
		Make( "@GameCenterAds" ).AddComponent<U_GameCenterAds>();
		Make( "@Ranking" ).AddComponent<U_Ranking>();
		Make( "@IPhone" ).AddComponent<U_IPhone>();
		Make( "@Android" ).AddComponent<UT_Android>();
		Make( "@BillingManager" ).AddComponent<U_BillingManager>();
		Make( "@InAppListener" ).AddComponent<U_InAppListener>();

		// The monster and army start behind the player on x, at -450 and -400 against -300, and
		// each ResetObject returns them to these spots.
		GameObject	Player = Make( "@Player", null, -300, 0 );
		Player.AddComponent<AudioSource>();
		Player.AddComponent<U_Player>();
		Make( "@Monster", null, -450, 0 ).AddComponent<U_Monster>();
		Make( "@Army", null, -400, 0 ).AddComponent<U_Army>();
		GameObject	Sound = Make( "@Sound" );
		Sound.AddComponent<AudioSource>();
		// U_Sound.Play matches clips by name, so this single clip is the one that answers
		// Play("crow").
		Sound.AddComponent<U_Sound>().m_Clips = new[] { new AudioClip { name = "crow" } };

		// One world unit is one pixel of the 960 x 640 screen.
		GameObject	UICamera = Make( "@UICamera", null, 0, 0, -10 );
		// This is half the 640-pixel height, so UT2_UI_Camera.m_Rate = 320 * 2 / 640 = 1.
		UICamera.AddComponent<Camera>().orthographicSize = 320;
		UICamera.AddComponent<UT_UI_Camera>();
		// U_UI_Click raycasts through UT_UI_Camera.S, which is the camera on this object.
		UICamera.AddComponent<UT2_UI_Camera>();

		Transform	Planes = Make( "@UI_Planes" ).transform;
		string[]	Names = { "btn_mainmenu", "btn_retry", "btn_play", "btn_sound2" };
		// Places four buttons 200 apart, at x -300, -100, 100 and 300, each with show and hide
		// clips.
		for( int i = 0; i < 4; ++i )
			Button( Names[i], Planes, -300 + 200 * i, 0, "ani_show", "ani_hide" );

		GameObject	Menu = Make( "@GameMenu" );
		U_GameMenu	GameMenu = Menu.AddComponent<U_GameMenu>();
		GameMenu.m_Pivot			= Make( "Pivot", Menu.transform, 400, 280 ).transform;
		GameMenu.m_DefaultHeight	= 40;
		GameMenu.m_UIHeight			= 30;
		Button( "btn_menu", GameMenu.m_Pivot, 0, 0 );

		GameObject	Frame = Make( "Frame" );
		// Alpha starts at 0, so a MotionStart with no name fades the frame in over one second at
		// the default speed of 1. m_StartInactive hides it on Start.
		Frame.AddComponent<Renderer>().material.color = new Color( 1, 1, 1, 0 );
		Frame.AddComponent<UT_TransformMotion>().m_StartInactive = true;

		GameObject	Bg = Make( "@BG" );
		U_BG_Loop	Loop = Bg.AddComponent<U_BG_Loop>();
		for( int i = 0; i < 2; ++i )
		{
			Plane( Make( i.ToString(), Bg.transform ) );
			Make( i + "_Prefab", Bg.transform );
		}
		Loop.m_Textures	= new[] { Blank( "bg_0" ), Blank( "bg_1" ), Blank( "bg_2" ) };
		Loop.m_BGItems	= new U_BG_Loop.BgPrefabs[3];
		for( int i = 0; i < 3; ++i )
		{
			GameObject	Item = Prefab( "item" + i );
			Item.AddComponent<U_Item>();
			// Each of the three sets pairs a background plane prefab with a one-item array holding
			// an item prefab.
			Loop.m_BGItems[i] = new U_BG_Loop.BgPrefabs { m_Bg = Plane( Prefab( "set" + i ) ), m_Item = new[] { Item } };
		}
		Loop.m_Width	= 960;
		Loop.m_Speed	= 320;
		Loop.m_Z		= 10;

		GameObject	Crow = Prefab( "crow" );
		Crow.AddComponent<BoxCollider>().size = new Vector3( 40, 40, 1 );
		Crow.AddComponent<U_Crow>().m_ExplosionPrefab = Prefab( "explosion" );
		Make( "@CrowManager", null, 600, 100 ).AddComponent<U_CrowManager>().m_CrowPrefab = Crow;

		U_ExitDialog	Exit = Dialog<U_ExitDialog>( "@ExitDialog" );
		Exit.m_Exit		= Button( "btn_exit", Exit.transform, -100, -150 );
		Exit.m_Cancel	= Button( "btn_cancel", Exit.transform, 100, -150 );
		U_InAppDialog	InApp = Dialog<U_InAppDialog>( "@InAppDialog" );
		InApp.m_Restore		= Button( "btn_restore", InApp.transform, -200, -250 );
		InApp.m_Purchase	= Button( "btn_purchase", InApp.transform, 0, -250 );
		InApp.m_Cancel		= Button( "btn_cancel", InApp.transform, 200, -250 );

		GameObject	MainCamera = Make( "@MainCamera" );
		MainCamera.AddComponent<Camera>();
		MainCamera.AddComponent<UT_CameraFollow>().m_Target = Player;

		UT_UI_Window	Window = Make( "@Window" ).AddComponent<UT_UI_Window>();
		Window.m_X = Window.m_Y = 20;
		Window.m_Width	= 300;
		Window.m_Height	= 200;
		// Its m_X and m_Y of 10 are measured from the window's corner, because the window draws
		// its children inside its GUI group.
		UT_UI_Button	WindowButton = Make( "btn_ok", Window.transform ).AddComponent<UT_UI_Button>();
		WindowButton.m_Text		= "OK";
		WindowButton.m_X		= WindowButton.m_Y = 10;
		WindowButton.m_Width	= 100;
		WindowButton.m_Height	= 40;
		UT_UI_Image		Image = Make( "img_logo", Window.transform ).AddComponent<UT_UI_Image>();
		Image.m_Text	= "Logo";
		Image.m_Y		= 60;
		Image.m_Textures.AddRange( new[] { Blank( "logo_1" ), Blank( "logo_0" ) } );
	}

	/// <summary>
	/// X, Y and Z are local to the parent, since they are set after parenting. With no parent, they
	/// are world coordinates.
	/// </summary>
	static GameObject Make( string Name, Transform Parent = null, float X = 0, float Y = 0, float Z = 0 )
	{
		GameObject	Obj = new GameObject( Name );
		Obj.transform.parent		= Parent;
		Obj.transform.localPosition	= new Vector3( X, Y, Z );
		return Obj;
	}
	static GameObject Prefab( string Name )
	{
		return new GameObject( Name ) { isPrefab = true };
	}
	static Texture2D Blank( string Name )
	{
		// Every blank texture is 64 by 64 and differs from the others only by name.
		return new Texture2D( 64, 64 ) { name = Name };
	}
	static GameObject Plane( GameObject Obj )
	{
		// Gives the object a material for UT_UI_Plane's texture and colour calls.
		Obj.AddComponent<Renderer>();
		Obj.AddComponent<UT_UI_Plane>();
		return Obj;
	}
	// A clickable UI plane, 160 x 80, with its show and hide clips.
	static U_UI_Click Button( string Name, Transform Parent, float X, float Y, params string[] Clips )
	{
		GameObject	Obj = Plane( Make( Name, Parent, X, Y ) );
		// This collider is the area that U_UI_Click's raycast can hit. Under the UI camera, 160 by
		// 80 world units equal the same number of pixels.
		Obj.AddComponent<BoxCollider>().size = new Vector3( 160, 80, 1 );
		AddClips( Obj, Clips );
		return Obj.AddComponent<U_UI_Click>();
	}
	static void AddClips( GameObject Obj, params string[] Clips )
	{
		// The Animation is added even when no clip names are given, so these objects always have
		// one.
		Animation	Animation = Obj.AddComponent<Animation>();
		foreach( string Clip in Clips )
			Animation.AddClip( new AnimationClip { length = 0.3f }, Clip );
	}
	static T Dialog<T>( string Name ) where T : Component, new()
	{
		GameObject	Obj = Make( Name );
		Obj.AddComponent<UT_TransformMotion>();
		// UT_TransformMotion.MotionStart(Name) can play either of these clips by its name.
		AddClips( Obj, "Ani_InAppShow", "Ani_InAppBack" );
		return Obj.AddComponent<T>();
	}
}
