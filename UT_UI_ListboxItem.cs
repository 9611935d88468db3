/*
 * A list entry aligns itself against its parent listbox's last measured size, or against the
 * screen when it has no listbox parent. With a parent it skips its own OnGUI, so it draws only
 * when UT_GUI is called from elsewhere.
 */
using UnityEngine;

public class UT_UI_ListboxItem : UT_UI_Base
{
    public string   m_Text;
    public GUIStyle m_Style;

    private UT_UI_Listbox m_Parent;

    void Start()
    {
        UT_UI_Align_Init();
        if (transform.parent)
        {
            m_Parent = transform.parent.GetComponent<UT_UI_Listbox>();
        }
    }

    void    Update()
    {
        if( m_Parent )
		{
			UT_UI_Align_Update( m_Parent.m_LastWidth, m_Parent.m_LastHeight );
		}
        
		else
		{
			UT_UI_Align_Update( Screen.width, Screen.height );
		}
    }

    void OnGUI()
    {
		if (m_Parent)
		{
			return;
		}
		
		UT_GUI();
    }

    public override void    UT_GUI()
    {
        UT_UI_Align_GUI();
    }
}
