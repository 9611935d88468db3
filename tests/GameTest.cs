using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

// Each test starts from an empty world and the example's scene, run by the stand-in's frame loop.
public abstract class GameTest
{
	protected GameTest()
	{
		Engine.Reset();
		U_GameCenterAds.m_NoAds				= false;
		U_BillingManager.m_RemoveAdsBought	= false;
		UT_InAppPurchase_Plugin.m_Bought.Clear();
		UT_InAppPurchase_Plugin.m_Asked.Clear();
		UT_Ad_Plugin.m_Height				= 0;
	}

	// Builds the scene; Setup runs on it before Awake, as a scene file's values would.
	protected static void Load( Action Setup = null )
	{
		Application.RegisterLevel( GameScene.Level, () => { GameScene.Build(); Setup?.Invoke(); } );
		Application.LoadLevel( GameScene.Level );
	}

	protected static void Run( float Seconds )
	{
		for( int i = 0; i < Math.Round( Seconds * 60 ); ++i )
			Engine.Step( 1 / 60f );
	}

	protected static void Press( KeyCode Key )
	{
		Input.PressKey( Key );
		Run( 1 / 60f );
	}

	protected static T Find<T>( string Name ) where T : Component
	{
		return GameObject.Find( Name ).GetComponent<T>();
	}

	// A left click on a UI plane, at its place on the 960 x 640 screen of the example's UI camera.
	protected static void Click( string Name )
	{
		Vector3		Pos = GameObject.Find( Name ).transform.position;
		Input.mousePosition = new Vector3( Pos.x + 480, Pos.y + 320, 0 );
		Input.SetMouseButton( true );
		Run( 1 / 60f );
		Input.SetMouseButton( false );
		Run( 2 / 60f );
	}
}
