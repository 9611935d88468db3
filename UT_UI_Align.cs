/*
 * Computes a pixel box from an alignment mode, a parent size and offsets, then sets up the GUI
 * state used to draw inside that box. UT_UI_Align_Update fills the cached m_Last fields, so it
 * must run before UT_UI_Align_GUI reads them. UT_UI_Align_GUI sets the depth and color and rotates
 * and scales GUI.matrix around the box pivot. Drawing happens next, and UT_UI_Align_GUI_END then
 * resets the matrix.
 */
using UnityEngine;

public class UT_UI_Align : MonoBehaviour 
{
	public float m_X;	
	public float m_Y;
	public float m_OffsetX;	
	public float m_OffsetY;
	public float m_Width;	
	public float m_Height;
	public float m_PivotX = 0.5f;
	public float m_PivotY = 0.5f;
	public float m_Angle = 0;
	public float m_Scale = 1;
	public Color m_Color = Color.white;
	public int m_Depth = 0;	
	public bool m_ShowBox = false;
	
	/// <summary>
	/// These cached results are written only by UT_UI_Align_Update and are read by GetRect, by the
	/// pivot math and by child controls that use them as their parent frame.
	/// </summary>
	[HideInInspector]
	public float m_LastX = 0;
	[HideInInspector]
	public float m_LastY = 0;	
	[HideInInspector]
	public float m_LastWidth = 0;
	[HideInInspector]
	public float m_LastHeight = 0;
	
	/// <summary>
	/// In Rate modes, position plus offset is a fraction of the parent size; in Pixel modes it is a
	/// pixel amount. Left, Center and Right choose which edge or the middle the value counts from.
	/// </summary>
	public enum BoxAlignX
	{
		RateLeft,
		RateCenter,
		RateRight,
		PixelLeft,
		PixelCenter,
		PixelRight
	}
	
	public enum BoxAlignY
	{
		RateTop,
		RateCenter,
		RateBottom,
		PixelTop,
		PixelCenter,
		PixelBottom
	}

	public BoxAlignX m_AlignX = BoxAlignX.PixelLeft;
	public BoxAlignY m_AlignY = BoxAlignY.PixelTop;
	
	public void UT_UI_Align_Init()
	{
		m_ShowBox = false;
	}
	
	public void UT_UI_Align_GUI()
	{	
		//보여질 Depth를 결정
		if(m_Depth != 0) GUI.depth = m_Depth;
		
		// The pivot is a point inside the last computed box, for example x 100, width 200 and
		// pivot 0.5 give a pivot x of 200.
		Vector2 offsetCenter = new Vector2(m_LastX + m_LastWidth * m_PivotX, m_LastY + m_LastHeight * m_PivotY);
		// Rotation and scale are composed into GUI.matrix and stay in effect for all later GUI
		// calls until UT_UI_Align_GUI_END resets the matrix.
		GUIUtility.RotateAroundPivot(m_Angle, offsetCenter);
		GUIUtility.ScaleAroundPivot(new Vector2(m_Scale, m_Scale), offsetCenter);
		
		GUI.color = m_Color;
		
		if(Application.isEditor && m_ShowBox)
		   GUI.Box(GetRect(), ""); 
	}

	public void UT_UI_Align_GUI_END()
	{
		// Only the matrix is reset here; GUI.color and GUI.depth keep the values set in
		// UT_UI_Align_GUI.
		GUI.matrix = Matrix4x4.identity;
	}
	
	public void UT_UI_Align_Update(float ParentWidth, float ParentHeight)
	{
		m_LastWidth = m_Width;
		m_LastHeight = m_Height;
		
		switch(m_AlignX)
		{
		case BoxAlignX.RateLeft :
			m_LastX = ParentWidth * (m_X + m_OffsetX);
			break;
		
		case BoxAlignX.RateCenter :
			// Example: a parent width of 800, a box width of 200 and m_X 0.1 with no offset give
			// 300 + 80 = 380.
			m_LastX = ((ParentWidth - m_LastWidth) * 0.5f) + (ParentWidth * (m_X + m_OffsetX));
			break;
		
		case BoxAlignX.RateRight :
			m_LastX = (ParentWidth - m_LastWidth) + (ParentWidth * (m_X + m_OffsetX));
			break;	
		
		case BoxAlignX.PixelLeft :
			m_LastX = (m_X + m_OffsetX);
			break;
		
		case BoxAlignX.PixelCenter :
			m_LastX = ((ParentWidth - m_LastWidth) * 0.5f) + (m_X + m_OffsetX);
			break;
		
		case BoxAlignX.PixelRight :
			m_LastX = (ParentWidth - m_LastWidth) + (m_X + m_OffsetX);
			break;				
		}
		
		switch(m_AlignY)
		{
		case BoxAlignY.RateTop :
			m_LastY = ParentHeight * (m_Y + m_OffsetY);
			break;
		
		case BoxAlignY.RateCenter :
			m_LastY = ((ParentHeight - m_LastHeight) * 0.5f) + (ParentHeight * (m_Y + m_OffsetY));
			break;
		
		case BoxAlignY.RateBottom :
			m_LastY = (ParentHeight - m_LastHeight) + (ParentHeight * (m_Y + m_OffsetY));
			break;	
		
		case BoxAlignY.PixelTop :
			m_LastY = (m_Y + m_OffsetY);
			break;
		
		case BoxAlignY.PixelCenter :
			m_LastY = ((ParentHeight - m_LastHeight) * 0.5f)  + (m_Y + m_OffsetY);
			break;
		
		case BoxAlignY.PixelBottom :
			m_LastY = (ParentHeight - m_LastHeight) + (m_Y + m_OffsetY);
			break;			
		}		
	}
	
	public Rect GetRect()
	{
		return new Rect(m_LastX, m_LastY, m_LastWidth, m_LastHeight);
	}
}
