// The host's part: runs the game's scene on the stand-in engine at 60 frames a second for the seconds given (10 by default).
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main( string[] Args )
	{
		float	Seconds = Args.Length > 0 ? float.Parse( Args[0], CultureInfo.InvariantCulture ) : 10;
		GameScene.Load();
		for( int Frame = 1; Frame <= Seconds * 60 && !Application.quitRequested; ++Frame )
		{
			Engine.Step( 1 / 60f );
			if( Frame % 60 == 0 )
				Console.WriteLine( "{0,3:0}s  meter {1,4}  crows {2}  paused {3}", Time.time, U_BG_Loop.S.GetMeter(), UnityEngine.Object.FindObjectsOfType( typeof( U_Crow ) ).Length, U_GameMenu.IsPause() );
		}
	}
}
