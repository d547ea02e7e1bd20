/*
 * Each frame watches for the Escape key, which Unity raises for the Android back button, and on a
 * press asks a Java class, on the activity's UI thread, whether it handles the back press; if it
 * does not, an exit screen from that class is shown.
 */
using UnityEngine;

public class CheckQuit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        CheckEscape();
	}

    void CheckEscape()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass jClass = new AndroidJavaClass("com.veldalio.crosspromotion.ZYCrossPromotion");
			// The Java calls are posted with runOnUiThread on the current activity, so they run on
			// Android's UI thread rather than Unity's.
			jo.Call("runOnUiThread", new AndroidJavaRunnable(delegate {
				// A true result means the Java side consumed the back press, so no exit screen
				// appears.
				if (jClass.CallStatic<bool>("onBackPressed"))
				{
					return;
				}

                jClass.CallStatic("showExitCP");
			}));
        } 
    }
}
