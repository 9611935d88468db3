/*
 * Registers itself as the static S, caches its transform and records the start position in Awake.
 * ResetObject moves it back there.
 */
using UnityEngine;

public class U_Player : MonoBehaviour
{
	public static U_Player	S;
	[HideInInspector]
	public Transform		_transform;
	private Vector3			m_StartPos;
	//------------------------------------------------------------------------------------------------------

	//------------------------------------------------------------------------------------------------------
	void Awake()
	{
		S			= this;
		_transform	= transform;
		// This reads the cached transform, so it must follow the line above.
		m_StartPos	= _transform.position;
	}
	public void ResetObject()
	{
		_transform.position = m_StartPos;
	}
}
