/*
 * Destroys its object after m_Dealy seconds or once it falls below y -500, freezes its physics
 * while the game is paused, and otherwise speeds it toward negative x up to a cap.
 */
using UnityEngine;

public class U_ZombieDestroy : MonoBehaviour {
	
	private Transform	_transform;
	private Rigidbody	_rigidbody;

	public	float	m_Dealy				= 3.0f;
	public	float	m_DragPower			= 1.0f;
	public	float	m_DragLimitSpeed	= -550.0f;
	
	
	void Start () {
		_transform = this.transform;
		_rigidbody = this.rigidbody;

		Invoke("Proc", m_Dealy);
	}

	void Proc () {
		Destroy(this.gameObject);
	}

	void FixedUpdate () {
		if (U_GameMenu.IsPause()) {
			_rigidbody.isKinematic = true;
			return;
		}
		_rigidbody.isKinematic = false;
		
		if (_transform.position.y < -500.0f) {
			Destroy(this.gameObject);
			return;
		}
		Vector3 vel = _rigidbody.velocity;
		
		// The acceleration is 2000 divided by m_DragPower, so at 1.0 with 0.02-second steps, x
		// drops by 40 per step.
		vel.x -= 2000.0f * Time.fixedDeltaTime * (1.0f / m_DragPower);
		if (vel.x < m_DragLimitSpeed) {
			vel.x = m_DragLimitSpeed;
		}
		
		_rigidbody.velocity = vel;
	}
}
