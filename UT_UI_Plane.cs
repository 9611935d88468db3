/*
 * Wraps a textured quad. Awake caches the transform, which SetPosition then moves, while the
 * texture and tint go to the renderer's material.
 */
using UnityEngine;

public class UT_UI_Plane : MonoBehaviour
{
	[HideInInspector]
	public Transform	_transform;
	//------------------------------------------------------------------------------------------------------

	//------------------------------------------------------------------------------------------------------
	void Awake()
	{
		_transform = transform;
	}
	public void SetPosition( float X, float Y, float Z )
	{
		// This sets the world position, so a parent's offset is not added.
		_transform.position = new Vector3( X, Y, Z );
	}
	public void UpdateTexture( Texture2D Texture )
	{
		renderer.material.mainTexture = Texture;
	}
	public void SetColor( Color Color )
	{
		renderer.material.color = Color;
	}
}
