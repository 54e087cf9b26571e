// The scene that the scripts expect, and the host's input.
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Vuforia;

public class StatueScene {
    public GameObject camera, target;
    public GameObject[] variants;
    public TrackableBehaviour trackable;
    public Button button;
    public int frameMilliseconds;

    public StatueScene () {
        // Clears the shared object list and touches, so the objects of an earlier scene, such as
        // one built for each test, stop getting frames.
        PlayerLoop.NewScene();
        camera = new GameObject("Camera");
        camera.AddComponent<Camera>();
        target = new GameObject("ImageTarget");
        trackable = target.AddComponent<TrackableBehaviour>();
        trackable.TrackableName = "StatueTarget";
        target.AddComponent<DefaultTrackableEventHandler>();
        // This is the order the button steps through. Child parents each variant under the target,
        // so the target's GetComponentsInChildren reaches them.
        variants = new[] { Child("ArchWireframe"), Child("ArchClay"), Child("ArchSpecular") };
        foreach (GameObject variant in variants) {
            variant.AddComponent<Animator>();
            variant.AddComponent<Collider>();
        }
        Child("Label").AddComponent<Billboard>().transform.position = new Vector3(0, 1, 0);
        GameObject buttonObject = new GameObject("Button");
        button = buttonObject.AddComponent<Button>();
        buttonObject.AddComponent<ButtonScripts>();
        GameObject screen = new GameObject("Screen");
        screen.AddComponent<DetectDoubleTap>();
        screen.AddComponent<TakeScreenshots>();
        Look(new Vector3(0, 2, -3));
    }

    GameObject Child (string name) {
        GameObject child = new GameObject(name);
        child.transform.SetParent(target.transform);
        child.AddComponent<Renderer>();
        return child;
    }

    public void Look (Vector3 position) {
        camera.transform.position = position;
        camera.transform.LookAt(target.transform.position, Vector3.up);
    }

    public void Run (float seconds) {
        // Steps whole 1/60 s frames while their float sum is below seconds. Any positive value
        // runs at least one frame, zero or less runs none, and 0.2 runs about 12.
        for (float time = 0; time < seconds; time += 1f / 60) {
            PlayerLoop.Frame(1f / 60);
            Thread.Sleep(frameMilliseconds);
        }
    }

    public void Finger (bool down) {
        // A touch added here is Began for one frame and then Stationary. Release marks touch 0 as
        // Ended, and the next frame removes it; with no touch held, the indexer throws
        // ArgumentOutOfRangeException.
        if (down) Input.touches.Add(new Touch { phase = TouchPhase.Began });
        else Input.touches[0] = new Touch { phase = TouchPhase.Ended };
        Run(1f / 60);
    }

    // Unity's UI passes a click on only while the button is interactable.
    public void Press () {
        if (button.interactable) button.GetComponent<ButtonScripts>().CallButtonPressed();
        else Debug.Log("Button is not interactable");
    }
}
