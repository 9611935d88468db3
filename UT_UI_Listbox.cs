using UnityEngine;

// A window whose UT_UI_ListboxItem children are drawn by the list: each item's text in its style.
public class UT_UI_Listbox : UT_UI_Window
{
	protected override void DrawChild( Transform Child )
	{
		UT_UI_ListboxItem	Item = Child.GetComponent<UT_UI_ListboxItem>();
		if( !Item )
			return;

		Item.UT_GUI();
		GUI.Label( Item.GetRect(), Item.m_Text, Item.m_Style );
		Item.UT_UI_Align_GUI_END();
	}
}
