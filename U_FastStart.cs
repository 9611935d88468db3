/*
 * Keeps a single instance, which survives scene loads and carries m_FastStart, and destroys any
 * later copy.
 */
using UnityEngine;

public class U_FastStart : MonoBehaviour
{
	public static U_FastStart		S;
	public bool						m_FastStart;

	void Awake()
	{
		if( S )
		{
			Destroy( gameObject );
			return ;
		}
		
		S = this;
		
		DontDestroyOnLoad( this );
	}
}
