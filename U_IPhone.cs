/*
 * Destroys its object unless UT2_Util.IsIPhone reports true; otherwise it keeps one instance and
 * in Start copies the plugin's unique ID into U_Ranking.
 */
using UnityEngine;

public class U_IPhone : MonoBehaviour
{
	public static U_IPhone	S;
	//------------------------------------------------------------------------------------------------------
	void Awake()
	{
		if( !UT2_Util.IsIPhone() )
		{
			Destroy( gameObject );
			return ;
		}
		
		if( S )
		{
			// A duplicate removes only this component, not its GameObject.
			Destroy( this );
			return ;
		}
		
		S = this;
	}
	void Start()
	{
		U_Ranking.S.m_UniqueID = UT_Common_Plugin.GetUniqueID();
	}
	
	//------------------------------------------------------------------------------------------------------
	void OnDestroy()
	{
		if( S != this )
			return ;
	}
}
