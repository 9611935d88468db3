// Stand-in for the iOS ad banner plug-in: no banner is shown; Create records a standard banner's height.
public class UT_Ad_Plugin
{
	public static float		m_Height;

	public static void Create( string Code )
	{
		m_Height = 50;
	}
	public static float GetHeight()
	{
		return m_Height;
	}
}
