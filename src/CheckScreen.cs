/*
 * On Awake, shrinks this object to 85% scale when the screen's width-to-height ratio is below 1.5.
 */
using UnityEngine;

public class CheckScreen : MonoBehaviour {
	// Use this for initialization
	void Awake () {
        CheckPadScreen();
	}

    void CheckPadScreen()
    {
        // For example, 1024x768 gives 1.33 and shrinks the object, while 1920x1080 gives 1.78 and
        // leaves it unchanged.
        float ratio = (float)Screen.width / Screen.height;
        if (ratio < 1.5f)
        {
            transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
        }
    }
}
