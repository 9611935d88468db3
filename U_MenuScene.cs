using UnityEngine;

// On the "/@MenuScene" object; U_InAppListener sends it the result of a purchase.
public class U_MenuScene : MonoBehaviour
{
	void PurchaseResult( bool Result )
	{
		U_GameCenterAds.m_NoAds = Result;
	}
}
