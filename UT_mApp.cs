/*
 * A singleton that persists across scenes, keeps the app running in the background and quits on
 * Escape under Android.
 */
using UnityEngine;

public class UT_mApp : MonoBehaviour
{
    public bool m_ExitEnable = true;
	
	private static UT_mApp m_sSingleton;
	public static UT_mApp S {
		get{
			// AddComponent runs Awake at once, which sets m_sSingleton, so the print after it
			// already sees the new instance.
			if( m_sSingleton == null )
			{
				GameObject gb = new GameObject("@UT_mApp");
				gb.AddComponent<UT_mApp>();
				
				print(m_sSingleton.name + " Created");
			}

			return m_sSingleton;
		}
	}
	
    private void Awake()
    {
        // A later copy destroys its own GameObject, and the first instance stays in place.
        if (m_sSingleton != null)
        {
            Destroy(gameObject);
            return;
        }
        m_sSingleton = this;
        DontDestroyOnLoad(this);

        Application.runInBackground = true;
        // NeverSleep keeps the screen from dimming or sleeping while the app runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

	private void Update()
    {
        if (m_ExitEnable && Input.GetKeyDown(KeyCode.Escape) && (Application.platform == RuntimePlatform.Android))
        {
            Application.Quit();
        }
    }	
}
