using UnityEngine;

public class UT_TouchManager
{
	// Down is true when the left button or a touch went down inside the rect this frame.
	public static void IsDown( ref Rect Rect, ref bool Down )
	{
		int		Touch = UT_Util.GetTouch( ref Rect );
		Down = ( Input.GetMouseButtonDown( 0 ) && Rect.Contains( UT_Util.GetMousePos() ) ) ||
			( Touch > -1 && Input.GetTouch( Touch ).phase == TouchPhase.Began );
	}
}
