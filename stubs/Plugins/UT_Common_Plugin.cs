// Stand-in for the device plug-in: the device id is this machine's name.
public class UT_Common_Plugin
{
	public static string GetUniqueID()
	{
		return System.Environment.MachineName;
	}
}
