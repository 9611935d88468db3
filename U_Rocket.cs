/*
 * ResetObject destroys the object of each U_Rocket found in the scene.
 */
using UnityEngine;

public class U_Rocket : MonoBehaviour
{
	public static void ResetObject()
	{
		U_Rocket[]		Objs = FindObjectsOfType( typeof( U_Rocket ) ) as U_Rocket[];
		foreach( U_Rocket Obj in Objs )
			Destroy( Obj.gameObject );
	}
}
