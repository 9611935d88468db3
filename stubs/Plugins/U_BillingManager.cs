// Stand-in for the Play store billing plug-in: answers every U_InAppListener as the store would, unpaid unless a test marked "remove_ads" bought.
using UnityEngine;

public class U_BillingManager : MonoBehaviour
{
	public static U_BillingManager	S;
	// Only a test's own call sets it.
	public static bool				m_RemoveAdsBought;

	void Awake()
	{
		S = this;
	}
	public void Purchase()
	{
		Answer( m_RemoveAdsBought ? "Purchase" : "Purchase_FAILED", m_RemoveAdsBought ? "remove_ads" : "not purchased" );
	}
	public void Restore()
	{
		Answer( m_RemoveAdsBought ? "Restore" : "Restore_JSON", m_RemoveAdsBought ? "remove_ads" : "" );
	}
	void Answer( string Message, string Value )
	{
		foreach( U_InAppListener Listener in FindObjectsOfType( typeof( U_InAppListener ) ) )
			Listener.gameObject.SendMessage( Message, Value );
	}
}
