/*
 * Derives m_Rate on Awake and again every frame from the camera's orthographic size, which is half
 * the view height: size 320 on a 640-pixel screen gives 320 * 2 / 640 = 1.
 */
using UnityEngine;

public class UT2_UI_Camera : MonoBehaviour
{
	// world units per screen pixel
	[HideInInspector]
	public float	m_Rate;

	void Awake()
	{
		UpdateRate();
	}
	void Update()
	{
		UpdateRate();
	}
	void UpdateRate()
	{
		m_Rate = camera.orthographicSize * 2 / Screen.height;
	}
}
