// The Unity editor's part: builds and runs the scene, one typed command a line (see README.md).
using System;
using UnityEngine;
using Vuforia;

// 1000 / 60 is integer division, so each simulated frame sleeps 16 ms and the scene runs at about
// real speed; the tests leave this at zero.
StatueScene scene = new StatueScene { frameMilliseconds = 1000 / 60 };
// One frame runs first, so every script's Start has run before the tracker reports its first
// status.
scene.Run(1f / 60);
// Nothing is in view when the camera starts.
scene.trackable.OnTrackerUpdate(TrackableBehaviour.Status.NOT_FOUND);

string line;
while ((line = Console.ReadLine()) != null) {
    // Repeated spaces give no empty words. A blank line gives no words at all and falls through to
    // the help text.
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try {
        switch (words.Length > 0 ? words[0] : "") {
            case "touch": scene.Finger(true); break;
            case "release": scene.Finger(false); break;
            // Run steps 1/60 s frames while their sum is below the argument, so "wait 0.5" runs
            // about 30 frames.
            case "wait": scene.Run(float.Parse(words[1])); break;
            case "press": scene.Press(); break;
            case "track": scene.trackable.OnTrackerUpdate(Enum.Parse<TrackableBehaviour.Status>(words[1])); break;
            case "camera":
                scene.Look(new Vector3(float.Parse(words[1]), float.Parse(words[2]), float.Parse(words[3])));
                scene.Run(1f / 60);
                break;
            case "show":
                foreach (Transform child in scene.target.transform) {
                    Animator animator = child.GetComponent<Animator>();
                    Console.WriteLine(child.name + ": active " + child.gameObject.activeSelf + ", renderer "
                        + child.GetComponent<Renderer>().enabled + (animator ? ", " + animator.state : ", facing " + child.forward));
                }
                Console.WriteLine("Button interactable: " + scene.button.interactable);
                break;
            default: Console.WriteLine("Commands: touch, release, wait SECONDS, press, track STATUS, camera X Y Z, show"); break;
        }
    } catch (Exception e) {
        // A missing word, a number that will not parse or an unknown status name (Enum.Parse is
        // case-sensitive) only prints its error, and reading goes on.
        Console.WriteLine(e.Message);
    }
}
