// Stand-in for the Android plug-in object: reports a standard ad banner's pixel height.
using UnityEngine;

public class UT_Android : MonoBehaviour
{
	public static UT_Android	S;
	public float				m_AdHeight	= 50;

	void Awake()
	{
		S = this;
	}
	public float GetAdHeight()
	{
		return m_AdHeight;
	}
}
