/*
 * Publishes the last instance to wake as the static S.
 */
using UnityEngine;

public class UT_UI_Camera : MonoBehaviour
{
	public static UT_UI_Camera	S;

	void Awake()
	{
		S = this;
	}
}
