using System.Linq;
using UnityEngine;
using Xunit;

public class LibraryTest : GameTest
{
	public LibraryTest()
	{
		// Every test here starts with the example's scene loaded, so lookups such as btn_ok and
		// @MainCamera find its objects.
		Load();
	}

	// A new object whose fields are set before its Awake, as a scene file's would be.
	static T Add<T>( string Name, Transform Parent = null, System.Action<T> Setup = null ) where T : Component, new()
	{
		// Starting as a prefab keeps the object out of the active hierarchy while AddComponent
		// runs, so Setup's values are in place before SetActive(true) hands the tree to
		// Engine.AwakeTree.
		GameObject	Obj = new GameObject( Name ) { isPrefab = true };
		// The parent setter keeps the world position by storing it relative to the parent, so a
		// new child still starts at the world origin.
		Obj.transform.parent = Parent;
		T			Comp = Obj.AddComponent<T>();
		Setup?.Invoke( Comp );
		Obj.isPrefab = false;
		Obj.SetActive( true );
		return Comp;
	}
	static bool Drawn( float X, float Y, string Text ) { return GUI.drawn.Any( d => d.rect.x == X && d.rect.y == Y && d.text == Text ); }
	/// <summary>
	/// Single throws unless exactly one live image has its corner at that point, so drawing the
	/// same image twice also fails.
	/// </summary>
	static string DrawnImage( float X, float Y ) { return GUI.drawn.Single( d => d.rect.x == X && d.rect.y == Y && d.image ).image.name; }

	// Mouse in GUI coordinates, y down.
	static void Mouse( float X, float Y, bool Held )
	{
		// Input's y counts up from the bottom, so it is flipped here; GUI.Button flips it back
		// before testing its rect, which makes X and Y plain GUI coordinates.
		Input.mousePosition = new Vector3( X, Screen.height - Y, 0 );
		Input.SetMouseButton( Held );
		Run( 1 / 60f );
	}

	[Fact]
	public void CameraFollowsWithDampingAndStopAndLookatTargetTradesHeightForLookAt()
	{
		// One frame is run so the camera has its first position before it is read.
		Run( 1 / 60f );
		Transform		Camera = GameObject.Find( "@MainCamera" ).transform;
		Assert.Equal( new Vector3( -300, 4, -4 ), Camera.position );

		U_Player.S.transform.position = new Vector3( -200, 10, 0 );
		Run( 1 / 60f );
		// x matches the player's new x after a single frame, while y lies only between 4.1 and 5,
		// so the height is damped and x is not.
		Assert.Equal( -200, Camera.position.x, 3 );
		Assert.InRange( Camera.position.y, 4.1f, 5 );
		Assert.InRange( Camera.eulerAngles.x, 0, 90 );

		UT_CameraFollow	Follow = Camera.GetComponent<UT_CameraFollow>();
		Follow.StopAndLookatTarget( true, 1, 1 );
		Run( 1 );
		Assert.InRange( Follow.m_HeightDamping, 0.9f, 1.1f );
		Assert.InRange( Follow.m_LookAtYDamping, 2.9f, 3.1f );
		// No frame runs before the check, so turning it off must put both dampings back to 2 at
		// once.
		Follow.StopAndLookatTarget( false, 1, 1 );
		Assert.Equal( 2, Follow.m_HeightDamping );
		Assert.Equal( 2, Follow.m_LookAtYDamping );
	}

	[Fact]
	public void DebugPathDrawsHermiteLinesToTheLastKeyInTheEditorOnly()
	{
		Application.isEditor = true;
		UT_DebugPath	Path = Add<UT_DebugPath>( "path", null, p =>
		{
			p.m_KeysX.AddRange( new[] { new Keyframe( 0, 0, 0, 10 ), new Keyframe( 1, 10, 0, 0 ), new Keyframe( 2, 20, 0, 0 ) } );
			p.m_KeysY.Add( new Keyframe( 0, 3, 0, 0 ) );
			p.m_KeyCount	= 2;
			p.m_AlwaysShow	= true;
		} );
		Run( 1 / 60f );
		Assert.Equal( 11, Gizmos.lines.Count );
		// 6.25 is the cubic Hermite value halfway between the first two keys: 0.5 × 0 + 0.125 × 10
		// + 0.5 × 10 − 0.125 × 0, from values 0 and 10 and tangents 10 and 0.
		Assert.Equal( 6.25f, Gizmos.lines[4].to.x, 4 );
		Assert.Equal( 3, Gizmos.lines[4].to.y );
		// The last line ends at the third key's x of 20, though m_KeyCount is 2, and y stays at 3
		// from the single Y key.
		Assert.Equal( new Vector3( 20, 3, 0 ), Gizmos.lines[10].to );

		Path.m_AlwaysShow = false;
		Run( 2 / 60f );
		Assert.Empty( Gizmos.lines );

		Application.isEditor = false;
		// Outside the editor, the component must turn m_AlwaysShow off within a frame, though
		// Setup set it.
		Path = Add<UT_DebugPath>( "player path", null, p => p.m_AlwaysShow = true );
		Run( 1 / 60f );
		Assert.False( Path.m_AlwaysShow );
	}

	[Fact]
	public void SkyboxSetsUpItsSixCameras()
	{
		string[]		Sides = { "Left", "Right", "Front", "Back", "Up", "Down" };
		RenderTexture	Left = new RenderTexture( 64, 64, 16 ), Kept = new RenderTexture( 64, 64, 16 );
		UT_RTTSkybox	Sky = Add<UT_RTTSkybox>( "sky", null, s => { s.m_Left = Left; s.m_Color = Color.red; } );
		foreach( string Side in Sides )
			Add<Camera>( Side, Sky.transform, c => c.targetTexture = Kept );
		Run( 1 / 60f );
		foreach( string Side in Sides )
		{
			Camera		Camera = Sky.transform.FindChild( Side ).GetComponent<Camera>();
			Assert.Equal( 90, Camera.fieldOfView );
			Assert.True( Camera.rect == new Rect( 0, 0, 1, 1 ) && Camera.backgroundColor == Color.red );
			Assert.Equal( CameraClearFlags.SolidColor, Camera.clearFlags );
			Assert.Equal( 1000, Camera.far );
			Assert.Same( Side == "Left" ? Left : Kept, Camera.targetTexture );
		}
	}

	[Fact]
	public void ShowVelocityMirrorsTheRigidbodyInTheEditorAndGoesInAPlayer()
	{
		foreach( bool Editor in new[] { true, false } )
		{
			Application.isEditor = Editor;
			// A velocity of (3, 4, 0) has magnitude 5, the value the editor case expects Show to
			// mirror.
			Rigidbody	Body = Add<Rigidbody>( "body", null, b => { b.isKinematic = true; b.velocity = new Vector3( 3, 4, 0 ); } );
			UT_ShowVelocity	Show = Body.gameObject.AddComponent<UT_ShowVelocity>();
			Run( 1 / 60f );
			// The cast uses Object's bool conversion, so outside the editor it reads false once
			// the component has been destroyed.
			Assert.Equal( Editor, (bool)Show );
			if( Editor )
				Assert.Equal( 5, Show.magnitude );
		}
	}

	[Fact]
	public void ButtonsClickPlainGameCheckAndPadWaysAndLockedGroupsDoNot()
	{
		// the window's plain button, drawn and hit inside the window
		UT_UI_Button	Ok = Find<UT_UI_Button>( "btn_ok" );
		Mouse( 50, 40, true );
		Mouse( 50, 40, false );
		Assert.True( Drawn( 30, 30, "OK" ) );
		Assert.True( Ok.IsClicked() );
		// The second call is false: a click is read once.
		Assert.False( Ok.IsClicked() );

		Texture2D		Off = new Texture2D( 8, 8 ) { name = "off" }, On = new Texture2D( 8, 8 ) { name = "on" };
		UT_UI_Button	Check = Add<UT_UI_Button>( "check", null, b => { b.m_CheckButton = true; b.m_X = 400; b.m_Group = "g"; b.m_Style.normal.background = Off; b.m_Style.hover.background = On; } );
		Run( 1 / 60f );
		// The expected 8 × 8 size matches the background texture's, as no width or height is set.
		Assert.Equal( new Rect( 400, 0, 8, 8 ), Check.GetRect() );
		Mouse( 404, 4, true );
		// The check button reports its click while the button is still held, unlike the OK button
		// above.
		Assert.True( Check.IsClicked() );
		Mouse( 404, 4, true );
		Assert.True( Check.m_CheckState );
		// On the second held frame the check state is on and the hover texture is the one drawn.
		Assert.Equal( "on", DrawnImage( 400, 0 ) );
		Mouse( 404, 4, false );

		UT_UI_Button.Lock( "g" );
		Mouse( 404, 4, true );
		Assert.False( Check.IsClicked() );
		Mouse( 404, 4, false );
		UT_UI_Button.Unlock( "g" );
		// A touch in its Began phase clicks as well; its y is flipped like the mouse's.
		Input.touches = new[] { new Touch { position = new Vector2( 404, Screen.height - 4 ), phase = TouchPhase.Began } };
		Run( 1 / 60f );
		Assert.True( Check.IsClicked() );
		Input.touches = new Touch[0];

		UT_UI_Button	Pad = Add<UT_UI_Button>( "pad", null, b => { b.m_PadButton = true; b.m_X = 600; b.m_Width = b.m_Height = 50; } );
		Mouse( 610, 10, true );
		Mouse( 610, 10, true );
		// The pad button's m_Clicked is true while held and false again after release.
		Assert.True( Pad.m_Clicked );
		Mouse( 610, 10, false );
		Assert.False( Pad.m_Clicked );
	}

	[Fact]
	public void AlignPlacesTheRectAsItsModesSay()
	{
		Screen.width = 800;
		UT_UI_Button	Button = Add<UT_UI_Button>( "aligned", null, b =>
		{
			b.m_AlignX = UT_UI_Align.BoxAlignX.RateCenter;
			b.m_AlignY = UT_UI_Align.BoxAlignY.PixelBottom;
			b.m_X = 0.1f; b.m_Y = -10; b.m_Width = 100; b.m_Height = 40;
		} );
		Run( 1 / 60f );
		// x is 430 = 800 / 2 + 0.1 × 800 − 100 / 2, with the width of 800 set above; y is 590,
		// which is 640 less the height of 40 less 10 for the −10 offset.
		Assert.Equal( new Rect( 430, 640 - 40 - 10, 100, 40 ), Button.GetRect() );
	}

	[Fact]
	public void ImagesAnimateSortedFramesAndDrawSolidRectsAndText()
	{
		Run( 0.5f );
		// Half a second in, the first frame shows; a second later the second frame; a second after
		// that the first again.
		Assert.Equal( "logo_0", DrawnImage( 20, 80 ) );
		Assert.True( Drawn( 20, 80, "Logo" ) );
		Run( 1 );
		Assert.Equal( "logo_1", DrawnImage( 20, 80 ) );
		Run( 1 );
		Assert.Equal( "logo_0", DrawnImage( 20, 80 ) );

		Add<UT_UI_Image>( "solid", null, i => { i.m_SolidRect = true; i.m_X = 500; i.m_Width = 100; i.m_Height = 20; } );
		Run( 1 / 60f );
		var		Solid = GUI.drawn.Single( d => d.rect == new Rect( 500, 0, 100, 20 ) && d.image );
		// The solid rect is drawn with a texture only one pixel wide, stretched over the rect.
		Assert.Equal( 1, Solid.image.width );
	}

	[Fact]
	public void ListboxItemsAreLaidOutAndDrawnByTheirList()
	{
		UT_UI_Listbox	List = Add<UT_UI_Listbox>( "list", null, l => { l.m_X = 500; l.m_Y = 100; l.m_Width = 300; l.m_Height = 200; } );
		Add<UT_UI_ListboxItem>( "item", List.transform, i => { i.m_Text = "Item"; i.m_AlignY = UT_UI_Align.BoxAlignY.PixelBottom; i.m_Width = 100; i.m_Height = 20; } );
		Run( 2 / 60f );
		// Exactly one drawing of the item is expected in the frame, placed inside the list rather
		// than at the item's own fields.
		Assert.Single( GUI.drawn, d => d.text == "Item" );
		// y is 280, the list's bottom at 100 + 200 less the item's height of 20, so PixelBottom is
		// measured inside the list; x is the list's left edge.
		Assert.True( Drawn( 500, 100 + 200 - 20, "Item" ) );
	}

	[Fact]
	public void AppSingletonIsMadeOnFirstUseKeptSingleAndQuitsOnEscapeOnAndroidOnly()
	{
		UT_mApp		App = UT_mApp.S;
		// Both reads of UT_mApp.S must give the same object.
		Assert.Same( App, UT_mApp.S );
		Assert.True( Application.runInBackground );
		Assert.Equal( SleepTimeout.NeverSleep, Screen.sleepTimeout );
		new GameObject( "copy" ).AddComponent<UT_mApp>();
		// FindObjectsOfType skips destroyed components, so one result means one of the two has
		// been destroyed.
		Assert.Single( Object.FindObjectsOfType( typeof( UT_mApp ) ) );

		Press( KeyCode.Escape );
		// Escape does nothing on the default platform; the quit request comes only after switching
		// to Android.
		Assert.False( Application.quitRequested );
		Application.platform = RuntimePlatform.Android;
		Press( KeyCode.Escape );
		Assert.True( Application.quitRequested );
	}
}
