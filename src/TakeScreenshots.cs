using System;
using UnityEngine;

public class TakeScreenshots : MonoBehaviour {
    // Set by DetectDoubleTap to ask for a screenshot
    public bool takeScreenshot = false;

    // Update is called once per frame
    void Update () {
        if (takeScreenshot) {
            // A new file name each time, from the date and time to the millisecond
            string fileName = "Screenshot_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss-fff") + ".png";
            ScreenCapture.CaptureScreenshot(fileName);
            Debug.Log("Screenshot saved: " + fileName);
            takeScreenshot = false;
        }
    }
}
