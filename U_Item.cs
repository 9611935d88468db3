/*
 * Declares a MonoBehaviour whose Start and Update are empty.
 */
using UnityEngine;
//------------------------------------------------------------------------------------------------------
public class U_Item : MonoBehaviour
{
	void Start()
	{
	}
		void Update()
	{
	}
}
