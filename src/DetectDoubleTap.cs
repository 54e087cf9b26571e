using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DetectDoubleTap : MonoBehaviour {

    float touchDuration = 0.0f;
    int touchCount = 0;
    Touch touch;
	
    // Update is called once per frame
    void Update () {
        if (Input.touchCount > 0) {
            touchDuration += Time.deltaTime;

            touch = Input.GetTouch(0);

            // A short touch that ends is a tap, counted by singleOrDouble; lifting the finger resets
            // the timer, so a hold counts only while unbroken.
            if (touch.phase == TouchPhase.Ended && touchDuration < 0.2f)
                StartCoroutine("singleOrDouble");
            if (touch.phase == TouchPhase.Ended)
                touchDuration = 0.0f;

            // Past 1.5 seconds one screenshot is requested and the timer restarts, so a continued
            // hold fires again every 1.5 seconds.
            if (touchDuration > 1.5f)
            {
                TapAndHold();
                touchDuration = 0.0f;
            }
        }
        else
        {
            touchDuration = 0.0f;
        }
        
	}

    IEnumerator singleOrDouble()
    {
        this.touchCount++;
        yield return new WaitForSeconds(0.3f);

        if (this.touchCount == 1) {
            Debug.Log("Single");
            touchCount = 0;
        } else {
            if (this.touchCount == 2) {
                StopCoroutine("singleOrDouble");
                Debug.Log("Double");
                this.GetComponent<TakeScreenshots>().takeScreenshot = true;
            }
            touchCount = 0;
        }
    }

    void TapAndHold()
    {
        this.GetComponent<TakeScreenshots>().takeScreenshot = true;
    }
}
