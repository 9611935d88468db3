using UnityEngine;
using Xunit;

public class BackgroundLoopTest : GameTest
{
	static string Texture( string Panel ) { return Find<Renderer>( "/@BG/" + Panel ).material.mainTexture.name; }
	/// <summary>
	/// GetChild(0) throws if the parent has no children yet.
	/// </summary>
	static string FirstPrefab( string Parent ) { return GameObject.Find( "/@BG/" + Parent ).transform.GetChild( 0 ).name; }

	[Fact]
	public void BackgroundScrollsWrapsCyclesAndMetersAfterTheFirstWrap()
	{
		Load();
		Run( 1 );
		// At 1 s the panels sit about 960 apart, panel 1 to the right of panel 0, and the meter is
		// still 0 before the first wrap.
		Assert.InRange( GameObject.Find( "/@BG/0" ).transform.position.x, -321, -319 );
		Assert.InRange( GameObject.Find( "/@BG/1" ).transform.position.x, 639, 641 );
		Assert.Equal( "bg_0", Texture( "0" ) );
		Assert.Equal( "set1(Clone)", FirstPrefab( "1_Prefab" ) );
		Assert.Equal( 0, U_BG_Loop.S.GetMeter() );

		// the first wrap, at 3 s, moves panel 0 behind panel 1 with the next texture and prefab set
		Run( 2.1f );
		Assert.InRange( GameObject.Find( "/@BG/0" ).transform.position.x, 900, 930 );
		Assert.Equal( "bg_2", Texture( "0" ) );
		Assert.Equal( "set2(Clone)", FirstPrefab( "0_Prefab" ) );
		// After the wrap, 0_Prefab holds exactly two children from the set it received.
		Assert.Equal( 2, GameObject.Find( "/@BG/0_Prefab" ).transform.childCount );
		Run( 1 );
		// The meter reads 10 one second after the first wrap.
		Assert.Equal( 10, U_BG_Loop.S.GetMeter() );

		U_GameMenu.SetPause( true );
		Run( 1 );
		// Paused for a second, the meter holds at 10.
		Assert.Equal( 10, U_BG_Loop.S.GetMeter() );

		// unpaused, the second wrap cycles back to the first texture and prefab set
		U_GameMenu.SetPause( false );
		Run( 2 );
		Assert.Equal( "bg_0", Texture( "1" ) );
		// Over two wraps the asserted names go bg_0, bg_2 and back to bg_0, and set1, set2 and
		// back to set0.
		Assert.Equal( "set0(Clone)", FirstPrefab( "1_Prefab" ) );
	}
}

public class PlayTest : GameTest
{
	/// <summary>
	/// The array is created with the requested element type, so the cast to U_Crow[] holds;
	/// components on inactive objects and destroyed ones are left out.
	/// </summary>
	static U_Crow[] Crows() { return (U_Crow[])Object.FindObjectsOfType( typeof( U_Crow ) ); }

	[Fact]
	public void CrowsComeOnlyOnceTheMeterRunsFlyAtThePlayerCawAndExplode()
	{
		Load();
		Run( 2.9f );
		// There is no crow at 2.9 s; by 7.9 s there must be at least one, or indexing [0] throws.
		Assert.Empty( Crows() );
		Run( 5 );
		U_Crow		Crow = Crows()[0];
		float		Distance = ( U_Player.S._transform.position - Crow.transform.position ).magnitude;
		Run( 5 );
		// Over 5 s the gap to the player closes by 280 to 320, about 60 a second.
		Assert.InRange( Distance - ( U_Player.S._transform.position - Crow.transform.position ).magnitude, 280, 320 );
		Assert.Equal( "crow", Find<AudioSource>( "@Sound" ).lastOneShot.name );

		Crow.m_Explosion = true;
		Run( 2 / 60f );
		// Two frames after m_Explosion is set, the crow is hidden and an explosion clone is in the
		// scene; 3 s later the crow itself is destroyed, which Object's bool conversion reads as
		// false.
		Assert.False( Crow.gameObject.activeSelf );
		Assert.NotNull( GameObject.Find( "explosion(Clone)" ) );
		Run( 3 );
		Assert.False( Crow );
	}

	[Fact]
	public void CrowsComeFasterAsTheLevelTimeRises()
	{
		int[]		Count = new int[2];
		for( int i = 0; i < 2; ++i )
		{
			Engine.Reset();
			// The lambda reads i when the scene is built, which happens within this pass before
			// ++i, so each pass gets its own value; the low m_LevelUpSpeed of 0.001 must yield
			// more crows in 23 s than 5 does.
			Load( () => Find<U_CrowManager>( "@CrowManager" ).m_LevelUpSpeed = i == 0 ? 5 : 0.001f );
			Run( 23 );
			Count[i] = Crows().Length;
		}
		Assert.True( Count[1] > Count[0] );
	}

	[Fact]
	public void MenuButtonPausesAndShowsTheButtonsOneAfterAnotherUntilPlayOrEscape()
	{
		Load();
		Run( 0.1f );
		AudioSource		EngineSound = Find<AudioSource>( "@Player" );
		// The @Player AudioSource plays until the menu pauses the game and plays again after Play.
		Assert.True( EngineSound.isPlaying );
		Assert.Null( GameObject.Find( "btn_play" ) );

		Click( "btn_menu" );
		Assert.True( U_GameMenu.IsPause() );
		Assert.False( EngineSound.isPlaying );
		Assert.True( Find<Animation>( "btn_mainmenu" ).isPlaying );
		// The buttons appear one after another: btn_mainmenu is animating at once, btn_sound2 only
		// 0.6 s later.
		Assert.False( Find<Animation>( "btn_sound2" ).isPlaying );
		Run( 0.6f );
		Assert.True( Find<Animation>( "btn_sound2" ).isPlaying );

		Click( "btn_play" );
		Assert.False( U_GameMenu.IsPause() );
		Assert.True( EngineSound.isPlaying );
		Run( 0.5f );
		// Half a second after Play, the menu's buttons are gone.
		Assert.Null( GameObject.Find( "btn_play" ) );

		Click( "btn_menu" );
		// Escape closes the menu just as Play does.
		Press( KeyCode.Escape );
		Assert.False( U_GameMenu.IsPause() );
	}

	[Fact]
	public void RetryResetsTheGameAndResumes()
	{
		Load();
		new GameObject( "rocket" ).AddComponent<U_Rocket>();
		Run( 8 );
		Assert.NotEmpty( Crows() );
		// Moving the three actors lets the retry show that it puts each one back at its start x.
		U_Player.S.transform.position = U_Monster.S.transform.position = U_Army.S.transform.position = new Vector3( 5, 5, 5 );

		Click( "btn_menu" );
		Run( 1 );
		Click( "btn_retry" );
		Assert.False( U_GameMenu.IsPause() );
		Assert.Empty( Crows() );
		// The rocket added by hand is removed by the retry, like the crows.
		Assert.Null( GameObject.Find( "rocket" ) );
		Assert.Equal( -300, U_Player.S.transform.position.x );
		Assert.Equal( -450, U_Monster.S.transform.position.x );
		Assert.Equal( -400, U_Army.S.transform.position.x );
		Assert.Equal( "bg_0", Find<Renderer>( "/@BG/0" ).material.mainTexture.name );
		Assert.Equal( 0, U_BG_Loop.S.GetMeter() );
		Run( 1 );
		// After the retry the meter reaches 10 in 1 s, whereas after a fresh load it is still 0 at
		// 1 s.
		Assert.Equal( 10, U_BG_Loop.S.GetMeter() );
	}

	[Fact]
	public void MainMenuSetsFastStartAndReloadsWithOneOfEachSingleton()
	{
		Load();
		Run( 0.1f );
		Click( "btn_menu" );
		Run( 1 );
		GameObject	OldPlayer = U_Player.S.gameObject;
		Click( "btn_mainmenu" );
		// The old player reads false because it was destroyed, and U_FastStart and U_GameCenterAds
		// each exist once, not twice, in the new scene.
		Assert.False( OldPlayer );
		Assert.True( U_FastStart.S.m_FastStart );
		Assert.Single( Object.FindObjectsOfType( typeof( U_FastStart ) ) );
		Assert.Single( Object.FindObjectsOfType( typeof( U_GameCenterAds ) ) );
		Assert.False( U_GameMenu.IsPause() );
	}

	[Fact]
	public void SoundButtonMutesAndUnmutesAndTheNextStartAppliesIt()
	{
		// SOUND starts at 1, so the first pass's click mutes to 0 and the second pass's unmutes to
		// 1.
		PlayerPrefs.SetInt( "SOUND", 1 );
		foreach( int Volume in new[] { 0, 1 } )
		{
			Load();
			Run( 0.1f );
			Click( "btn_menu" );
			Run( 1 );
			Click( "btn_sound2" );
			Assert.Equal( Volume, AudioListener.volume );

			// a new start reads the saved setting
			Engine.Reset();
			Load();
			// The volume is read right after a fresh Load with no frame run, so the saved setting
			// must outlast Engine.Reset.
			Assert.Equal( Volume, AudioListener.volume );
		}
	}

	[Fact]
	public void MenuSitsBelowTheBannerOnAPhoneAndAtTheDefaultHeightElsewhere()
	{
		Load();
		Run( 0.1f );
		// The menu button sits at 280, 40 below the top edge at 320; on Android it sits 50 lower,
		// at 240, the height of the banner.
		Assert.Equal( 320 - 40, GameObject.Find( "btn_menu" ).transform.position.y );
		U_GameMenu.S.StartMenu();
		Run( 0.1f );
		// 0.1 s after StartMenu, btn_sound2 is not yet under @UI_Planes on the default platform,
		// but on Android it already is.
		Assert.Null( GameObject.Find( "/@UI_Planes" ).transform.FindChild( "btn_sound2" ) );

		Engine.Reset();
		Application.platform = RuntimePlatform.Android;
		Load();
		Run( 0.1f );
		Assert.Equal( 320 - 50 - 30, GameObject.Find( "btn_menu" ).transform.position.y );
		U_GameMenu.S.StartMenu();
		Run( 0.1f );
		Assert.True( GameObject.Find( "/@UI_Planes" ).transform.FindChild( "btn_sound2" ) );
	}

	[Fact]
	public void MenuHidesInAMenuScene()
	{
		Load( () => new GameObject( "@MenuScene" ).AddComponent<U_MenuScene>() );
		Run( 0.1f );
		// With a U_MenuScene present, @GameMenu is never found.
		Assert.Null( GameObject.Find( "@GameMenu" ) );
	}

	[Fact]
	public void ExitDialogPausesUntilCancelOrEscapeAndExitQuits()
	{
		Load();
		Run( 0.1f );
		// The dialog must close both ways, by its Cancel button and by Escape, before the final
		// pass tries Exit.
		foreach( bool Escape in new[] { false, true } )
		{
			U_ExitDialog.S.Show();
			Run( 0.5f );
			Assert.True( U_GameMenu.IsPause() );
			if( Escape )
				Press( KeyCode.Escape );
			else
				Click( "btn_cancel" );
			Assert.False( U_GameMenu.IsPause() );
			Run( 0.5f );
			// Half a second after closing, @ExitDialog is gone from the scene.
			Assert.Null( GameObject.Find( "@ExitDialog" ) );
		}
		U_ExitDialog.S.Show();
		Run( 0.5f );
		Click( "btn_exit" );
		Assert.True( Application.quitRequested );
	}

	[Fact]
	public void InAppDialogIsGoneOffAndroid()
	{
		Load();
		// On the default platform, U_InAppDialog.S reads false right after Load.
		Assert.False( U_InAppDialog.S );
	}

	[Fact]
	public void InAppDialogPurchasesAndRestoresThroughTheStoreAndOnlyRemoveAdsCounts()
	{
		Application.platform = RuntimePlatform.Android;
		Load( () => new GameObject( "@MenuScene" ).AddComponent<U_MenuScene>() );
		Run( 0.1f );
		// Each button closes the dialog and unpauses, but while no remove-ads product is bought
		// none of them sets m_NoAds.
		foreach( string Button in new[] { "btn_purchase", "btn_restore", "btn_cancel" } )
		{
			U_InAppDialog.S.Show();
			Run( 0.5f );
			Click( Button );
			Assert.False( U_GameMenu.IsPause() );
			Run( 0.5f );
			Assert.Null( GameObject.Find( "@InAppDialog" ) );
			Assert.False( U_GameCenterAds.m_NoAds );
		}

		GameObject	Listener = GameObject.Find( "@InAppListener" );
		// A purchase message for a different product leaves m_NoAds unset.
		Listener.SendMessage( "Purchase", "other_product,token" );
		Assert.False( U_GameCenterAds.m_NoAds );

		// With m_RemoveAdsBought set, both purchase and restore turn ads off; m_NoAds is cleared
		// before each pass so that each button is tested alone.
		U_BillingManager.m_RemoveAdsBought = true;
		foreach( string Button in new[] { "btn_purchase", "btn_restore" } )
		{
			U_GameCenterAds.m_NoAds = false;
			U_InAppDialog.S.Show();
			Run( 0.5f );
			Click( Button );
			Run( 0.5f );
			Assert.True( U_GameCenterAds.m_NoAds );
		}
		// With ads off, the banner height is 0.
		Assert.Equal( 0, U_GameCenterAds.GetAdHeight() );
	}

	[Fact]
	public void OnIOSTheBannerIsMadeOnlyWhileUnpaidAndTheDeviceIdReachesTheLeaderboard()
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		Load();
		Run( 0.1f );
		Assert.Equal( 50, U_GameCenterAds.GetAdHeight() );
		U_GameCenterAds.ReportScore( 120 );
		// On iOS the reported score is stored under the machine name.
		Assert.Equal( 120, U_Ranking.S.m_Scores[System.Environment.MachineName] );

		// Once the first product asked for is marked bought, a restart must turn ads off during
		// Load itself, with no frame run, and leave the plugin's banner height at 0.
		UT_InAppPurchase_Plugin.m_Bought.Add( UT_InAppPurchase_Plugin.m_Asked[0] );
		Engine.Reset();
		U_GameCenterAds.m_NoAds		= false;
		UT_Ad_Plugin.m_Height		= 0;
		Application.platform		= RuntimePlatform.IPhonePlayer;
		Load();
		Assert.True( U_GameCenterAds.m_NoAds );
		Assert.Equal( 0, UT_Ad_Plugin.GetHeight() );
	}

	[Fact]
	public void AdHeightFollowsThePlatformAndReleaseBuildsClearTheForceFlags()
	{
		Load();
		Assert.Equal( 0, U_GameCenterAds.GetAdHeight() );
		// On the default platform there is no banner, and U_IPhone.S reads false.
		Assert.False( U_IPhone.S );
		U_GameCenterAds.ReportScore( 7 );
		Assert.Equal( 7, U_Ranking.S.m_Scores[""] );

		foreach( bool DebugBuild in new[] { false, true } )
		{
			Engine.Reset();
			Debug.isDebugBuild = DebugBuild;
			// m_ForceAndroid is set before Awake, but it takes effect only in a debug build, where
			// the ad height becomes 50.
			Load( () => Find<U_GameCenterAds>( "@GameCenterAds" ).m_ForceAndroid = true );
			Assert.Equal( DebugBuild, U_GameCenterAds.IsAndroid() );
			Assert.Equal( DebugBuild ? 50 : 0, U_GameCenterAds.GetAdHeight() );
		}
	}

	[Fact]
	public void ZombieBodiesArePulledLeftFrozenWhilePausedAndGoBelowTheFloorOrAfterTheirDelay()
	{
		Load();
		GameObject	Fallen = new GameObject( "zombie" );
		Rigidbody	Body = Fallen.AddComponent<Rigidbody>();
		Fallen.AddComponent<U_ZombieDestroy>();
		// Late is cloned from Fallen before any frame runs, so it gets the same Rigidbody and
		// U_ZombieDestroy, with their public fields copied.
		GameObject	Late = Object.Instantiate( Fallen ) as GameObject;
		Run( 0.2f );
		// The pull grows, to about −380 at 0.2 s and to −550 from 0.5 s on.
		Assert.InRange( Body.velocity.x, -400, -360 );
		Run( 0.3f );
		Assert.Equal( -550, Body.velocity.x );

		U_GameMenu.SetPause( true );
		Vector3		Pos = Fallen.transform.position;
		Run( 0.5f );
		// While paused, the body does not move at all.
		Assert.Equal( Pos, Fallen.transform.position );
		U_GameMenu.SetPause( false );

		// Put at y −501, the body is destroyed within 0.1 s.
		Fallen.transform.position = new Vector3( 0, -501, 0 );
		Run( 0.1f );
		Assert.False( Fallen );
		// paused, the other body does not fall, and goes after its delay of 3 s
		U_GameMenu.SetPause( true );
		Run( 1.8f );
		// Late has now lived 0.2 + 0.3 + 0.5 + 0.1 + 1.8 = 2.9 s and is alive; 0.2 s later, at 3.1
		// s, it is gone, so its delay runs on while the game is paused.
		Assert.True( Late );
		Run( 0.2f );
		Assert.False( Late );
	}
}
