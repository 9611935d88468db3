using UnityEngine;

// Camera Script를 사용하는 "자식" GameObject 혹은
// Camera Script를 사용하는 GameObject가 포함된 "부모" GameObject가 Target이 됨
public class UT_CameraFollow : MonoBehaviour
{
	public float m_Height = 4.0f;				// Camera의 높이(Target의 Position + Height)
	public float m_Distance = 4.0f;				// Camera의 거리(Target의 Position + backward * Distance)
	public float m_HeightDamping = 2.0f;		// Camera의 높이에 의한 반동 데미지, 0.0f(즉시적용) 이상 (-1은 closed)
	public float m_RotateDamping = 5.0f;		// Camera에 Target의 회전이 적용되는 부드러움 정도, 0.0f(즉시적용) 이상
	public float m_LookAtYDamping = 2.0f;		// Camera가 Taget을 바라보는 Y값 반동 데미지, 0.0f(즉시적용) 이상 (-1은 closed)
	public float m_LookAtXZDamping = 2.0f;		// Camera가 Taget을 바라보는 X,Z값 반동 데미지, 0.0f(즉시적용) 이상 (-1은 closed)

	private Transform m_TargetTransform;
	private Vector3 m_Lookat;
	
	public GameObject m_Target;					// Camera에 Follow 시킬 대상

	public bool m_FixedUpdate;

	public bool m_StopAndLookatTarget = false;
	
	
	//StopAndLookatTarget값의 Backup
	private float m_HeightDampingBackup;
	private float m_LookAtYDampingBackup;	
	
	// StopAndLookatTarget의 효과 조정값
	private float m_StopAndLookatTargetHeightSpeed;
	private float m_StopAndLookatTargetYSpeed;
	
	// Use this for initialization
	void Start()
	{
		// Caches the transforms and calls UpdateProc with a delta of 1000, so every damping factor
		// becomes far above 1 and the camera lands on its target in the first frame. The Y
		// argument is not used.
		UpdateImmediate(0.0f);
	}
	
	// Update is called once per frame
	void LateUpdate()
	{
		if(!m_FixedUpdate)
			UpdateProc(Time.deltaTime);
	}
	
	void FixedUpdate()
	{
		if(m_FixedUpdate)
			UpdateProc(Time.fixedDeltaTime);
	}
	
	public void UpdateProc(float DeltaTime)
	{
		Quaternion WantedRotationAngle;
		
		// 현재 Target의 Y의 Angle을 Camera의 자체 Angle로 설정후 바라보는지 체크
		float WantedRotationAngleY = Mathf.LerpAngle(_transform.eulerAngles.y, m_TargetTransform.localEulerAngles.y, m_RotateDamping * DeltaTime);
		WantedRotationAngle = Quaternion.Euler(0, WantedRotationAngleY, 0);
		
		// Camera의 Position 구하기
		Vector3 WantedPosition = m_TargetTransform.position - (WantedRotationAngle * Vector3.forward * m_Distance);
		
		//목표물을 쫒기 적용
		if(m_StopAndLookatTarget)
		{
			// While StopAndLookatTarget is on, height damping falls toward 0, so the height stops
			// following, and look-at Y damping keeps growing, so the view settles on the target
			// faster and faster.
			m_HeightDamping -= DeltaTime * m_StopAndLookatTargetHeightSpeed;
			if(m_HeightDamping < 0.0f) m_HeightDamping = 0.0f;
			m_LookAtYDamping += DeltaTime * m_StopAndLookatTargetYSpeed;
		}
		
		// A negative damping value skips the height lerp and snaps to the target's Y plus m_Height.
		if(m_HeightDamping >= 0.0f)
		{
			WantedPosition.y = Mathf.Lerp(_transform.position.y, m_TargetTransform.position.y + m_Height, m_HeightDamping * DeltaTime);
			_transform.position = WantedPosition;
		}
		else
		{
			WantedPosition.y = m_TargetTransform.position.y + m_Height;
			_transform.position = WantedPosition;
		}
		
		WantedPosition = m_TargetTransform.position;	// Camera가 바라보게할 Taget의 Position
		
		// With a damping of 2 at 60 fps, each frame closes about 3% of the gap. A negative value
		// snaps straight to the target.
		if(m_LookAtYDamping >= 0.0f)
			m_Lookat.y = Mathf.Lerp(m_Lookat.y, WantedPosition.y, m_LookAtYDamping * DeltaTime);
		else
			m_Lookat.y = WantedPosition.y;
		
		if(m_LookAtXZDamping >= 0.0f)
		{
			m_Lookat.x = Mathf.Lerp(m_Lookat.x, WantedPosition.x, m_LookAtXZDamping * DeltaTime);
			m_Lookat.z = Mathf.Lerp(m_Lookat.z, WantedPosition.z, m_LookAtXZDamping * DeltaTime);
		}
		else
		{
			m_Lookat.x = WantedPosition.x;
			m_Lookat.z = WantedPosition.z;
		}
			
		// Placed the Camera behind Target
		_transform.LookAt(m_Lookat);
	}
	
	private Transform _transform;
	
	/// <summary>
	/// m_Target must already be set, or this throws. Start calls it, so UpdateProc has its
	/// transforms before the first LateUpdate or FixedUpdate.
	/// </summary>
	public void UpdateImmediate(float Y)
	{
		_transform = transform;
		m_TargetTransform = m_Target.transform;
		
		UpdateProc(1000.0f);
	}
	
	public void StopAndLookatTarget(bool On, float HeightSpeed, float YSpeed)
	{
		// Saves the current damping only when turning on. Turning off restores it only if the mode
		// was on, so an off call that is not paired with an on call leaves the values alone.
		if(On)
		{
			m_StopAndLookatTargetHeightSpeed = HeightSpeed;
			m_StopAndLookatTargetYSpeed = YSpeed;
			
			m_HeightDampingBackup = m_HeightDamping;
			m_LookAtYDampingBackup = m_LookAtYDamping;
		}
		else if(m_StopAndLookatTarget)
		{
			m_HeightDamping = m_HeightDampingBackup;
			m_LookAtYDamping = m_LookAtYDampingBackup;
		}
		
		m_StopAndLookatTarget = On;
	}
}
