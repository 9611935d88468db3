/*
 * A GUI button that lays itself out relative to a parent window or the screen, draws itself and
 * tracks its pressed and clicked state. It runs in one of four modes: check, game, pad or plain
 * button. A static list of locked group names disables clicks for every button whose group is
 * listed. LateUpdate recomputes the layout and polls touches for check and game buttons, while
 * UT_GUI draws and sets the state for the other modes. Callers read a click with IsClicked, which
 * consumes it.
 */
using UnityEngine;
using System.Collections.Generic;

public class UT_UI_Button : UT_UI_Base 
{
	/// <summary>
	/// This list is shared by every button. Lock adds an ID only if it is not already present, and
	/// Unlock removes the first match.
	/// </summary>
	private	static List<string>	m_sGroup = new List<string>();
	public string	m_Group;
	public string	m_Text;		
	public bool		m_Clicked = false;		
	public bool		m_Down = false;
	public bool		m_CheckState = false;
	public bool		m_PadButton = false;	
	public bool		m_GameButton = false;
	public bool		m_CheckButton = false;
	public bool		m_DontDraw = false;
	public bool		m_DontClick = false;
	public bool		m_AutoSize = true;
	public float	m_DownAlpha = 0.5f;
	public GUIStyle m_Style;

	private UT_UI_Window m_Parent = null;
	
	public static void Lock(string ID)
	{
		foreach(string pText in m_sGroup)
		{
			if(pText == ID) return;
		}
		
		m_sGroup.Add(ID);
	}
	
	public static void Unlock(string ID)
	{
		int nCount = m_sGroup.Count;
		int Loop = -1;
		
		while(++Loop < nCount)
		{
			if(m_sGroup[Loop] == ID)
			{
				m_sGroup.RemoveAt(Loop);
				break;
			}
		}
	} 
	
	private bool IsLock()
	{
		// An empty group name is never treated as locked.
		if(m_Group.Length <= 0) return false;
		
		foreach(string Text in m_sGroup)
		{
			if(Text == m_Group) return true;
		}
		
		return false;
	}
	
	// Use this for initialization
	void Start()
	{
		UT_UI_Align_Init();
		
		if(transform.parent)
		{
			m_Parent = transform.parent.GetComponent<UT_UI_Window>();
			// The parent skin's button height is set here, so the zero-height fallback below no
			// longer applies when a parent skin exists.
			if(m_Parent && m_Parent.m_Skin) m_Height = m_Parent.m_Skin.button.normal.background.height;
		}
		
		if(m_Style.normal.background != null)
		{	
			if(m_Width == 0) m_Width = m_Style.normal.background.width;
			if(m_Height == 0) m_Height = m_Style.normal.background.height;
		}
	}
	
	public void UpdateAutoSize()
	{
		if(m_AutoSize && m_Style != null && m_Style.normal.background != null)
		{
			m_Width = m_Style.normal.background.width;
			m_Height = m_Style.normal.background.height;
		}
	}
	
	void OnDrawGizmos()
	{
		UpdateAutoSize();
	}
	
	// Update is called once per frame
	void LateUpdate()
	{
		// The parent's cached size serves as the frame, so this button's cached position is
		// relative to the parent's origin.
		if(m_Parent) UT_UI_Align_Update(m_Parent.m_LastWidth, m_Parent.m_LastHeight);
		else UT_UI_Align_Update(Screen.width, Screen.height);
		
		if(m_GameButton || m_CheckButton)
		{
			bool bLock = IsLock() || m_DontClick;
			Rect pRect = GetRect();
			if(m_Parent)
			{
				// The parent offset is added to move the rect into screen space before the touch
				// test.
				pRect.x += m_Parent.m_LastX;
				pRect.y += m_Parent.m_LastY;
			}
			
			if(!bLock)
			{
				UT_TouchManager.IsDown(ref pRect, ref m_Clicked);
				// The check state flips whenever IsDown leaves m_Clicked true.
				if(m_Clicked)
					m_CheckState = !m_CheckState;
			}
			else
			{
				m_Clicked = false;
			}
		}
		else
		{
			// Pad buttons return early so the click state set in UT_GUI survives. Other buttons
			// have the click cleared here, and since OnGUI runs after LateUpdate, a click set in
			// OnGUI stays visible until the next frame's LateUpdate.
			if(m_PadButton) return;
			
			m_Clicked = false;
		}
	}
	
	/// <summary>
	/// Reading a click clears it, so each click is reported once.
	/// </summary>
	public bool IsClicked()
	{
		bool ret = m_Clicked;
		m_Clicked = false;
		return ret;
	}
	
	void OnGUI()
	{
		// A button under a window is drawn when the window calls UT_GUI, which avoids drawing it
		// twice.
		if(m_Parent) return;
		
		UT_GUI();
	}
	
	public override void UT_GUI()
	{
		base.UT_GUI();
		
		Rect pTouchRect = GetRect();		// 터치용 Rect
		Rect pDrawRect = pTouchRect;		// 출력용 Rect

		if(m_Parent)
		{
			pTouchRect.x += m_Parent.m_LastX;
			pTouchRect.y += m_Parent.m_LastY;
		}
		
		bool bLock = IsLock() || m_DontClick;
		// pTouchRect is in screen space for touch and mouse tests, while pDrawRect stays in parent
		// space for drawing.
		int nTouchID = UT_Util.GetTouch(ref pTouchRect);
		
		if(!bLock)
		{
			// The && binds tighter than ||, so the button is down on any touch inside the rect, or
			// while the left mouse button is held inside it.
			m_Down = nTouchID > -1 || Input.GetMouseButton(0) && pTouchRect.Contains(UT_Util.GetMousePos());
		}
		else
		{
			m_Down = false;
		}
		
		if(m_Down)
		{
			Color pColor = m_Color;
			// While the button is pressed, it is drawn with m_DownAlpha as its opacity, for
			// example 0.5 gives half opacity.
			pColor.a = m_DownAlpha;
			GUI.color = pColor;
		}
		else
		{
			GUI.color = m_Color;
		}

		if(m_CheckButton)
		{
			if(m_Style.hover.background)
			{
				GUI.Label(pDrawRect, m_CheckState ? m_Style.hover.background : m_Style.normal.background);
			}
			else
			{
				GUI.Label(pDrawRect, m_Style.normal.background);
			}
		}
		else if(m_GameButton)
		{
			if(!m_DontDraw && m_Style.normal.background)
				GUI.Label(pDrawRect, m_Style.normal.background);
		}
		else if(m_PadButton)
		{
			if(m_Style.normal.background != null)
			{
				if(m_Down && !bLock)
				{
					if(m_Style.hover.background)
					{
						GUI.Label(pDrawRect, m_Style.hover.background);
					}
					else
					{
						GUI.Label(pDrawRect, m_Style.normal.background);
					}
					
					// A pad button reports clicked on every frame it is held, not once on release.
					m_Clicked = true;
				}
				else
				{
					GUI.Label(pDrawRect, m_Style.normal.background);
					m_Clicked = false;
				}
			}
			else
			{
				if(m_Down && !bLock)
				{
					GUI.Label(pDrawRect, m_Text, m_Style);
					m_Clicked = true;
				}
				else
				{
					GUI.Label(pDrawRect, m_Text, m_Style);
					m_Clicked = false;
				}
			}
		}
		else
		{
			bool bPress = false;
			
			if(m_DontDraw || m_Style.normal.background != null)
			{
				bPress = GUI.Button(pDrawRect, m_Text, m_Style);
			}
			else
			{
				bPress = GUI.Button(pDrawRect, m_Text);
			}
			
			if(bPress) m_Clicked = true;
		}
		
		// A lock or m_DontClick overrides any click set above.
		if(bLock) m_Clicked = false;
		
		base.UT_GUI_END();
	}
}
