/*
 * Converts mouse and touch positions from screen space, where y points up, to GUI space by
 * subtracting y from Screen.height.
 */
using UnityEngine;

// Positions in GUI coordinates: y grows downwards.
public class UT_Util
{
	public static Vector2 GetMousePos()
	{
		return new Vector2( Input.mousePosition.x, Screen.height - Input.mousePosition.y );
	}
	public static int GetTouch( ref Rect Rect )
	{
		for( int i = 0; i < Input.touchCount; ++i )
		{
			Vector2		Pos = Input.GetTouch( i ).position;
			if( Rect.Contains( new Vector2( Pos.x, Screen.height - Pos.y ) ) )
				return i;
		}
		// Returns -1 when no touch lies in the rect; otherwise the result is the lowest matching
		// touch index.
		return -1;
	}
}
