/*
 * On each left-button press, Update casts a ray from the UI camera through the mouse at this
 * collider. A hit toggles m_On and latches a click, which IsClicked reports once and then clears.
 */
using UnityEngine;

// A UI plane clicked with the left button through the UI camera.
public class U_UI_Click : MonoBehaviour
{
	public bool		m_On;
	private bool	m_Clicked;
	//------------------------------------------------------------------------------------------------------

	//------------------------------------------------------------------------------------------------------
	void Update()
	{
		if( !Input.GetMouseButtonDown( 0 ) )
			return;

		RaycastHit		Hit;
		// This needs UT_UI_Camera.S to have been set already by that camera's Awake.
		if( collider.Raycast( UT_UI_Camera.S.camera.ScreenPointToRay( Input.mousePosition ), out Hit, float.MaxValue ) )
		{
			m_On		= !m_On;
			m_Clicked	= true;
		}
	}
	public bool IsClicked()
	{
		bool	Clicked = m_Clicked;
		m_Clicked = false;
		return Clicked;
	}
	public void SetOn( bool On )
	{
		m_On = On;
	}
}
