using UnityEngine;

public class ScreenShot : MonoBehaviour {
    void Start () {
	}
	void Update () {
	    if(Input.GetKeyDown(KeyCode.S))
        {
            takeScreenshot();
        }
	}

    void takeScreenshot()
    {
        Application.CaptureScreenshot(Application.persistentDataPath + "/screen" + Random.Range(0, 11111).ToString() + ".png");
        // Names are random in 0 to 11110, so files can be overwritten.
    }
}
