/*
 * Update realigns the window to the screen each frame and OnGUI draws it. UT_GUI sits between the
 * base's begin and end calls, and DrawChild is the per-child hook that subclasses override.
 */
using UnityEngine;

// Aligns to the screen and draws itself, then its UT_UI_Base children inside its rect.
public class UT_UI_Window : UT_UI_Base
{
	public GUISkin	m_Skin;

	void Update()
	{
		UT_UI_Align_Update( Screen.width, Screen.height );
	}
	void OnGUI()
	{
		UT_GUI();
	}
	public override void UT_GUI()
	{
		base.UT_GUI();

		if( m_Skin )
			GUI.skin = m_Skin;
		GUI.Box( GetRect(), "" );

		// Within this group, child rects are relative to the window's corner.
		GUI.BeginGroup( GetRect() );
		for( int i = 0; i < transform.childCount; ++i )
		{
			Transform	Child = transform.GetChild( i );
			if( Child.gameObject.activeInHierarchy )
				DrawChild( Child );
		}
		GUI.EndGroup();

		base.UT_GUI_END();
	}
	protected virtual void DrawChild( Transform Child )
	{
		UT_UI_Base		Ui = Child.GetComponent<UT_UI_Base>();
		if( Ui )
			Ui.UT_GUI();
	}
}
