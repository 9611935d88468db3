/*
 * Registers itself as the static S and records its start position in Awake, so that ResetObject
 * can move it back there.
 */
using UnityEngine;

public class U_Monster : MonoBehaviour
{
	public static U_Monster	S;
	private Vector3			m_StartPos;
	//------------------------------------------------------------------------------------------------------

	//------------------------------------------------------------------------------------------------------
	void Awake()
	{
		S			= this;
		m_StartPos	= transform.position;
	}
	public void ResetObject()
	{
		transform.position = m_StartPos;
	}
}
