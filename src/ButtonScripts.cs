using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ButtonScripts : MonoBehaviour {
    Dictionary<string, GameObject> objectDictionary = new Dictionary<string, GameObject>();

    int buttonState = 0;

    // Tracking and a running transition both gate the button
    public bool targetTracked, inTransition;

    // Use this for initialization
    void Start () {
        Debug.Log("ButtonState: " + buttonState);

        // Add child objects of parent GameObject ImageTarget to dictionary
        GameObject sourceImage = GameObject.Find("ImageTarget");
        foreach (Transform child in sourceImage.transform) {
            // Add throws on a duplicate key, so children of ImageTarget need unique names.
            objectDictionary.Add(child.gameObject.name, child.gameObject);
        }

        // List all child objects of sourceImage
        foreach (var childName in objectDictionary.Keys) {
            Debug.Log(childName);
        }

        // Disable all model variants
        objectDictionary["ArchSpecular"].SetActive(false);
        objectDictionary["ArchClay"].SetActive(false);
        objectDictionary["ArchWireframe"].SetActive(false);
    }

    // Update is called once per frame
    void Update () {

    }

    public void CallButtonPressed() {
        Debug.Log("ButtonState onButtonPressed: " + buttonState);

        // States 0 to 2 step through wireframe, clay and specular; from 3 on no case matches and a
        // press only logs.
        switch (buttonState) {
            case 0:
                Debug.Log("Starting wireframe animation.");
                StartCoroutine(PlayStatueAppear(objectDictionary["ArchWireframe"]));
                break;
            case 1:
                Debug.Log("Starting standard animation");
                StartCoroutine(PlayStatueAppear(objectDictionary["ArchClay"], objectDictionary["ArchWireframe"]));
                break;
            case 2:
                Debug.Log("Starting specular animation");
                StartCoroutine(PlayStatueAppear(objectDictionary["ArchSpecular"], objectDictionary["ArchClay"]));
                break;
        }

        buttonState++;
    }

    /// <summary>
    /// Keeps the button non-interactable for the five seconds so a second press cannot start an
    /// overlapping transition.
    /// </summary>
    IEnumerator PlayStatueAppear(GameObject objectToAppear, GameObject objectToDisappear = null) {
        // Disable Button interactability
        inTransition = true;
        this.GetComponent<Button>().interactable = false;

        // Enable & play objectToAppear
        objectToAppear.SetActive(true);

        // The object was activated just above, so its child animators can play.
        foreach (Animator childAnimator in objectToAppear.GetComponentsInChildren<Animator>()) {
            childAnimator.Play("statueAppear");
        }

        // Disable objectToDisappear
        if (objectToDisappear != null) {
            foreach (Animator childAnimator in objectToDisappear.GetComponentsInChildren<Animator>()) {
                childAnimator.Play("statueDisappear");
            }
        }

        // Wait for 5 seconds
        yield return new WaitForSeconds(5.0f);

        // Deactivated only after the wait, so the statueDisappear animation has time to play.
        if (objectToDisappear != null) {
            objectToDisappear.SetActive(false);
        }
        
        // Enable Button interactability while tracked
        inTransition = false;
        this.GetComponent<Button>().interactable = targetTracked;
    }

    /// <summary>
    /// Both arrays must be non-null; disabling runs before enabling, so an object listed in both
    /// ends up active.
    /// </summary>
    IEnumerator DisableGameObject(float seconds, GameObject[] objectsToDisable, GameObject[] objectsToEnable) {
        // Disable Button interactability
        inTransition = true;
        this.GetComponent<Button>().interactable = false;

        // Wait for X seconds
        yield return new WaitForSeconds(seconds);

        // Disable specified objects
        foreach (GameObject objectInArray in objectsToDisable) {
            objectInArray.SetActive(false);
        }

        // Enable specified objects
        foreach (GameObject objectInArray in objectsToEnable) {
            objectInArray.SetActive(true);
        }

        // Enable Button interactability while tracked
        inTransition = false;
        this.GetComponent<Button>().interactable = targetTracked;
    }
}
