public class UT_Mathf
{
	// Cubic Hermite curve from P0 to P1 with the given tangents, T from 0 to 1.
	public static float Hermite( float P0, float P1, float OutTangent, float InTangent, float T )
	{
		float	T2 = T * T;
		float	T3 = T2 * T;
		return ( 2 * T3 - 3 * T2 + 1 ) * P0 + ( T3 - 2 * T2 + T ) * OutTangent + ( 3 * T2 - 2 * T3 ) * P1 + ( T3 - T2 ) * InTangent;
	}
}
