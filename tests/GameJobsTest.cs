using UnityEngine;
using Xunit;

public class GameJobsTest : GameTest
{
	static string Texture( string Panel ) { return Find<Renderer>( "/@BG/" + Panel ).material.mainTexture.name; }
	static string FirstPrefab( string Parent ) { return GameObject.Find( "/@BG/" + Parent ).transform.GetChild( 0 ).name; }

	[Fact]
	public void BackgroundScrollsWrapsCyclesAndMetersAfterTheFirstWrap()
	{
		Load();
		Run( 1 );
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
		Assert.Equal( 2, GameObject.Find( "/@BG/0_Prefab" ).transform.childCount );
		Run( 1 );
		Assert.Equal( 10, U_BG_Loop.S.GetMeter() );

		U_GameMenu.SetPause( true );
		Run( 1 );
		Assert.Equal( 10, U_BG_Loop.S.GetMeter() );

		// unpaused, the second wrap cycles back to the first texture and prefab set
		U_GameMenu.SetPause( false );
		Run( 2 );
		Assert.Equal( "bg_0", Texture( "1" ) );
		Assert.Equal( "set0(Clone)", FirstPrefab( "1_Prefab" ) );
	}
}
