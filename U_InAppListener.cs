/*
 * Receives store results as string messages addressed by method name; successful purchases and
 * restores go to ProcRemoveAds, and the other handlers do nothing.
 */
using UnityEngine;

public class U_InAppListener : MonoBehaviour
{
	void Restore( string Value )
	{
		ProcRemoveAds( Value );
	}
	void Restore_JSON( string Value )
	{
	}
	void Purchase( string Value )
	{
		ProcRemoveAds( Value );
	}
	void Purchase_FAILED( string Value )
	{
	}
	void Purchase_Verify_FAILED( string Value )
	{
	}
	void ProcRemoveAds( string Value )
	{
		// Split returns at least one element, so Data[0] exists; for "remove_ads,x" it is
		// "remove_ads", which matches.
		string[]		Data = Value.Split( ',' );
		if( Data.Length < 1 )
			return ;
		
		if( Data[0].Contains( "remove_ads" ) || ( Debug.isDebugBuild && Data[0].Contains( "android.test.purchased" ) ) )
		{
			// Reports success to the object at /@MenuScene through a PurchaseResult message.
			GameObject.Find( "/@MenuScene" ).SendMessage( "PurchaseResult", true );
		}
	}
}
