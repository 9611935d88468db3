/*
 * Adds a control ID and virtual GUI hooks that wrap the alignment begin and end steps.
 */
using UnityEngine;

public class UT_UI_Base : UT_UI_Align 
{
	public int m_CtrlID = -1;
	
	public virtual void UT_GUI()
	{
		UT_UI_Align_GUI();
	}
	
	public virtual void UT_GUI_END()
	{
		UT_UI_Align_GUI_END();
	}
}
