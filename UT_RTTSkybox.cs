/*
 * Sets up six child cameras named Left, Right, Front, Back, Up and Down so that each renders one
 * face of a cube into its own render texture. Every camera gets a full viewport, the shared near
 * and far planes, background color and clear flags, and a fixed 90-degree field of view. A
 * 90-degree field of view covers exactly one cube face when the target texture is square. Start
 * applies these settings once, and UpdateCameraSetting can be called again after the public fields
 * change.
 */
using UnityEngine;

public class UT_RTTSkybox : MonoBehaviour
{
	public RenderTexture m_Left;
	public RenderTexture m_Right;
	public RenderTexture m_Front;
	public RenderTexture m_Back;
	public RenderTexture m_Up;
	public RenderTexture m_Down;

	public CameraClearFlags m_ClearFlags = CameraClearFlags.SolidColor;
	public Color m_Color;
	public float m_Near = 0.3f;
	public float m_Far = 1000.0f;

	private Camera[] m_Cameras = new Camera[6];
	
	// Use this for initialization
	void Start()
	{
		UpdateCameraSetting();
	}
	
	public void UpdateCameraSetting()
	{
		// Child cameras are looked up only while slot 0 is still empty, so later calls reuse the
		// cached references. Each named child must exist under this transform.
		if(m_Cameras[0] == null)
		{
			m_Cameras[0] = transform.FindChild("Left").GetComponent<Camera>();
			m_Cameras[1] = transform.FindChild("Right").GetComponent<Camera>();
			m_Cameras[2] = transform.FindChild("Front").GetComponent<Camera>();
			m_Cameras[3] = transform.FindChild("Back").GetComponent<Camera>();
			m_Cameras[4] = transform.FindChild("Up").GetComponent<Camera>();
			m_Cameras[5] = transform.FindChild("Down").GetComponent<Camera>();
		}
		
		Rect FullRect = new Rect(0, 0, 1, 1);

		for(int i = 0; i < 6; ++i)
		{
			Camera pCamera = m_Cameras[i];
			
			// A property is written only when it differs from the wanted value, so repeated calls
			// leave matching cameras untouched.
			if(pCamera.rect != FullRect) pCamera.rect = FullRect;
			if(pCamera.near != m_Near) pCamera.near = m_Near;
			if(pCamera.far != m_Far) pCamera.far = m_Far;
			if(pCamera.backgroundColor != m_Color) pCamera.backgroundColor = m_Color;
			if(pCamera.clearFlags != m_ClearFlags) pCamera.clearFlags = m_ClearFlags;
			if(pCamera.fieldOfView != 90.0f) pCamera.fieldOfView = 90.0f;
		}
		
		// A null texture field leaves the camera's current target texture in place, so clearing a
		// field does not detach a texture assigned earlier.
		if(m_Left != null) m_Cameras[0].targetTexture = m_Left;
		if(m_Right != null) m_Cameras[1].targetTexture = m_Right;
		if(m_Front != null) m_Cameras[2].targetTexture = m_Front;
		if(m_Back != null) m_Cameras[3].targetTexture = m_Back;
		if(m_Up != null) m_Cameras[4].targetTexture = m_Up;
		if(m_Down != null) m_Cameras[5].targetTexture = m_Down;
	}
}
