/*
 * Draws a gizmo path in the scene view from three per-axis keyframe lists, offset by the parent's
 * position. Each pair of neighbouring keys is sampled along a Hermite curve in m_tStep pieces. An
 * axis that has run out of keys falls back to this object's own position on that axis. m_KeyCount
 * sets how many keys the path walks through.
 */
using UnityEngine;

public class UT_DebugPath : MonoBehaviour
{
    public bool m_AutoDisable = true;
    public bool m_AlwaysShow;
    public Color m_Color = Color.red;
    public float m_tStep = 10;
    public AnimationClip m_ShowClip;

    public System.Collections.Generic.List<Keyframe> m_KeysX = new System.Collections.Generic.List<Keyframe>();
    public System.Collections.Generic.List<Keyframe> m_KeysY = new System.Collections.Generic.List<Keyframe>();
    public System.Collections.Generic.List<Keyframe> m_KeysZ = new System.Collections.Generic.List<Keyframe>();

    public int m_KeyCount;

    public int m_cKeyX;
    public int m_cKeyY;
    public int m_cKeyZ;

    void    Start()
    {
        // Outside the editor, auto-disable is forced on and always-show forced off, whatever the
        // inspector holds.
        if (Application.isEditor == false)
        {
            m_AutoDisable = true;
            m_AlwaysShow = false;
        }
    }
    void    Update()
    {

    }

    void    OnDrawGizmos()
    {
        // In play mode the component switches itself off unless m_AlwaysShow is set.
        if ((m_AlwaysShow == false) && m_AutoDisable && Application.isPlaying)
        {
            enabled = false;
        }

        if (m_tStep <= 0.0f)
        {
            m_tStep = 3.0f;
        }

        Gizmos.color = m_Color;

        m_cKeyX = m_KeysX.Count;
        m_cKeyY = m_KeysY.Count;
        m_cKeyZ = m_KeysZ.Count;
        Vector3 v = Vector3.zero;
        Vector3 pv = v;

        // Only the parent's position is added to each point, so keys act as offsets from the
        // parent, ignoring its rotation and scale.
        Vector3 Space = transform.parent ? transform.parent.position : Vector3.zero;

        // j runs from 1 to m_KeyCount-1, and segment j joins key j-1 to key j; with m_KeyCount 4
        // that gives three segments.
        for (int j = 0; ++j < m_KeyCount; )
		{		
	        // Each segment starts at key j-1 on every axis that has one.
	        v.x = (m_KeysX.Count > (j - 1)) ? m_KeysX[j - 1].value : transform.position.x;
			v.y = (m_KeysY.Count > (j - 1)) ? m_KeysY[j - 1].value : transform.position.y;
			v.z = (m_KeysZ.Count > (j - 1)) ? m_KeysZ[j - 1].value : transform.position.z;
			
			pv = v;

    	    for (float t1 = 0.0f; t1 < 1.0f; )
	        {
	            // t1 is clamped to 1 so the last sample lands on key j; with m_tStep 3 the samples
	            // are 0.333, 0.667 and 1.0.
	            t1 += 1.0f / m_tStep;
    	        if (t1 > 1.0f)
				{
					t1 = 1.0f;
				}
				
	            if (j < m_KeysX.Count)
	            {
	                v.x = GetHermite(m_KeysX[j - 1], m_KeysX[j], t1);
	            }
	            if (j < m_KeysY.Count)
	            {
	                v.y = GetHermite(m_KeysY[j-1], m_KeysY[j], t1);
	            }
    	        if (j < m_KeysZ.Count)
	            {
	                v.z = GetHermite(m_KeysZ[j - 1], m_KeysZ[j], t1);
	            }

    	        // Green follows squared distance from the origin: v=(10,20,0) gives 500, so g is
    	        // 0.5.
    	        m_Color.g = v.sqrMagnitude / 1000.0f;
				Gizmos.color = m_Color;
				
    	        Gizmos.DrawLine(pv + Space, v + Space);
    	        pv = v;
	        }
        }

		// A closing line runs from the last sample to the last key of each list.
		v.x = (m_KeysX.Count > 0) ? m_KeysX[m_KeysX.Count-1].value : transform.position.x;
		v.y = (m_KeysY.Count > 0) ? m_KeysY[m_KeysY.Count-1].value : transform.position.y;
		v.z = (m_KeysZ.Count > 0) ? m_KeysZ[m_KeysZ.Count-1].value : transform.position.z;
		
        Gizmos.DrawLine(pv + Space, v + Space);
    }

    private float GetHermite(Keyframe Key1, Keyframe Key2, float t)
    {
        if (m_tStep <= 0.0f)
        {
            m_tStep = 0.005f;
        }

        float v = 0.0f;
		// The in and out tangents of each key are summed, and an infinite sum holds the segment at
		// Key1's value.
		float outTa = Key1.inTangent + Key1.outTangent;
		float inTa = Key2.inTangent + Key2.outTangent;
		
        if (outTa == float.PositiveInfinity || inTa == float.PositiveInfinity)
		{
			v = Key1.value;
		}
        else
		{
            v = UT_Mathf.Hermite(Key1.value, Key2.value, outTa, inTa, t);
		}

        return v;
    }
}
