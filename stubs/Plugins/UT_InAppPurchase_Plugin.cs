// Stand-in for the App Store in-app purchase plug-in: there is no store here, so nothing is bought unless a test marks it.
using System.Collections.Generic;

public class UT_InAppPurchase_Plugin
{
	// Only a test's own call adds a product here.
	public static readonly HashSet<string>	m_Bought = new HashSet<string>();
	// The products the game asked about.
	public static readonly List<string>		m_Asked = new List<string>();

	public static bool Create()
	{
		return true;
	}
	public static bool Check( string Product, bool SandBox )
	{
		m_Asked.Add( Product );
		return m_Bought.Contains( Product );
	}
}
