/*
 * Routes startup: a saved quality level is applied and MainScene is loaded; otherwise
 * DeviceTestScene runs the measurement first.
 */
using UnityEngine;

namespace Quest1.Common
{
    public class SplashScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    if (PlayerPrefs.HasKey("QualityLevel"))
	    {
	        int level = PlayerPrefs.GetInt("QualityLevel");
	        QualitySettings.SetQualityLevel(level, true);
            Application.LoadLevel("MainScene");
        }
	    else
	    {
	        Application.LoadLevel("DeviceTestScene");
        }
	}

}

}
