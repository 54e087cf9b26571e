/*
 * Tests drive a StatueScene frame by frame and check the label turning to the camera view, the
 * button stepping through the variants, tracking showing and hiding the model and button, and
 * screenshots from a long hold or a double tap. xUnit makes a new instance per test, so each test
 * gets a fresh scene and its own empty temporary folder. frameMilliseconds stays zero, so frames
 * do not sleep.
 */
using System.IO;
using UnityEngine;
using Vuforia;
using Xunit;

// One class, as the scene and the working folder are the process's own.
public class JobTests {
    StatueScene scene = new StatueScene();

    public JobTests () {
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        scene.Run(1f / 60);
    }

    int Screenshots () { return Directory.GetFiles(".", "Screenshot_*.png").Length; }

    [Fact]
    public void LabelTurnsAboutTheVerticalAxisToLookAlongTheCameraView () {
        // The camera at (3, 4, -2) looks at the origin along (-3, -4, 2). Dropping y and dividing
        // by √13 ≈ 3.61 gives (-0.83, 0, 0.55).
        scene.Look(new Vector3(3, 4, -2));
        scene.Run(1f / 60);
        Transform label = GameObject.Find("Label").transform;
        // The camera's view (-3, -4, 2), flattened
        Assert.Equal("(-0.83, 0.00, 0.55)", label.forward.ToString());
        Assert.Equal("(0.00, 1.00, 0.00)", (label.rotation * Vector3.up).ToString());
    }

    [Fact]
    public void ButtonStepsThroughTheHiddenVariantsWithFiveSecondTransitions () {
        scene.trackable.OnTrackerUpdate(TrackableBehaviour.Status.TRACKED);
        Assert.All(scene.variants, v => Assert.False(v.activeSelf));
        for (int i = 0; i < 3; i++) {
            scene.Press();
            Assert.True(scene.variants[i].activeSelf);
            Assert.Equal("statueAppear", scene.variants[i].GetComponent<Animator>().state);
            Assert.False(scene.button.interactable);
            if (i > 0) Assert.Equal("statueDisappear", scene.variants[i - 1].GetComponent<Animator>().state);
            // Waiting 4.9 s and then 0.2 s more brackets the five-second transition: the button
            // and the previous variant change only after the second wait.
            scene.Run(4.9f);
            Assert.False(scene.button.interactable);
            if (i > 0) Assert.True(scene.variants[i - 1].activeSelf);
            scene.Run(0.2f);
            Assert.True(scene.button.interactable);
            if (i > 0) Assert.False(scene.variants[i - 1].activeSelf);
        }
        // A press past the last variant leaves the button interactable and the last variant shown.
        scene.Press();
        Assert.True(scene.button.interactable && scene.variants[2].activeSelf);
    }

    [Theory]
    [InlineData(TrackableBehaviour.Status.DETECTED)]
    [InlineData(TrackableBehaviour.Status.TRACKED)]
    [InlineData(TrackableBehaviour.Status.EXTENDED_TRACKED)]
    public void TrackingFoundEnablesAndLostDisablesTheModelAndButton (TrackableBehaviour.Status found) {
        scene.trackable.OnTrackerUpdate(TrackableBehaviour.Status.NOT_FOUND);
        AssertShown(false);
        scene.trackable.OnTrackerUpdate(found);
        AssertShown(true);
        // And during a transition
        scene.Press();
        // A repeated found report mid-transition does not make the button interactable. After a
        // loss, the end of the transition leaves everything hidden.
        scene.trackable.OnTrackerUpdate(found);
        Assert.False(scene.button.interactable);
        scene.trackable.OnTrackerUpdate(TrackableBehaviour.Status.NOT_FOUND);
        scene.Run(5.1f);
        AssertShown(false);
    }

    // The variants are inactive, so inactive children count too.
    void AssertShown (bool shown) {
        Assert.All(scene.target.GetComponentsInChildren<Renderer>(true), r => Assert.Equal(shown, r.enabled));
        Assert.All(scene.target.GetComponentsInChildren<Collider>(true), c => Assert.Equal(shown, c.enabled));
        Assert.Equal(shown, scene.button.interactable);
    }

    [Fact]
    public void HoldPastOneAndAHalfSecondsSavesOneScreenshot () {
        scene.Finger(true);
        scene.Run(1);
        scene.Finger(false);
        scene.Run(1);
        Assert.Equal(0, Screenshots());
        scene.Finger(true);
        // Finger(true) runs a frame of its own, so this hold lasts just over 1.6 s, while the
        // earlier 1 s hold saved nothing.
        scene.Run(1.6f);
        Assert.Equal(1, Screenshots());
    }

    [Fact]
    public void DoubleTapSavesOneScreenshotAndASingleTapNone () {
        Tap();
        scene.Run(0.4f);
        Assert.Equal(0, Screenshots());
        Tap();
        // Each Tap runs a Began frame and then an Ended frame, so the second tap begins two frames
        // after the first.
        Tap();
        scene.Run(0.4f);
        Assert.Equal(1, Screenshots());
    }

    void Tap () {
        scene.Finger(true);
        scene.Finger(false);
    }
}
