/*
 * Tells whether the running player is the iPhone build.
 */
using UnityEngine;

public class UT2_Util
{
	public static bool IsIPhone()
	{
		return Application.platform == RuntimePlatform.IPhonePlayer;
	}
}
