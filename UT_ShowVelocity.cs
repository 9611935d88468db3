/*
 * Copies the attached Rigidbody's linear and angular velocity and their magnitudes into public
 * fields every frame, where the Inspector shows them; outside the editor the component destroys
 * itself in Awake.
 */
using UnityEngine;

public class UT_ShowVelocity : MonoBehaviour
{
	public float magnitude;
	public float sqrMagnitude;
	public Vector3 velocity;
	public float angularMagnitude;
	public float angularSqrMagnitude;
	public Vector3 angularVelocity;
	
	private void Awake()
	{
		if(!Application.isEditor) DestroyImmediate(this);
	}
	
	// Update is called once per frame
	private void Update()
	{
		velocity = rigidbody.velocity;
		magnitude = velocity.magnitude;
		sqrMagnitude = velocity.sqrMagnitude;
		angularVelocity = rigidbody.angularVelocity;
		angularMagnitude = angularVelocity.magnitude;
		angularSqrMagnitude = angularVelocity.sqrMagnitude;
	}
}
