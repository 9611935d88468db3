/*
 * Registers itself as the static S and records its start position in Awake, which ResetObject
 * restores.
 */
using UnityEngine;

public class U_Army : MonoBehaviour
{
	public static U_Army	S;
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
