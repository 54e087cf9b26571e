/*
 * Shows or hides this object's child renderers and colliders as Vuforia reports the target found
 * or lost, and keeps a UI button's interactability in step with it. Start finds the GameObject
 * named "Button" and registers with the TrackableBehaviour. OnTrackableStateChanged treats
 * DETECTED, TRACKED and EXTENDED_TRACKED as found and every other status as lost. The handler
 * shares the targetTracked and inTransition flags with the button's ButtonScripts component. When
 * the target is found, the button is enabled only if no transition is running; when it is lost,
 * the button is always disabled.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vuforia {
    /// <summary>
    /// A custom handler that implements the ITrackableEventHandler interface.
    /// </summary>
    public class DefaultTrackableEventHandler : MonoBehaviour, ITrackableEventHandler {
        #region PRIVATE_MEMBER_VARIABLES

        // UI button that is only interactable while the target is tracked
        private Button uiButton;

        private TrackableBehaviour mTrackableBehaviour;

        #endregion // PRIVATE_MEMBER_VARIABLES

        #region UNTIY_MONOBEHAVIOUR_METHODS

        void Start() {
            uiButton = GameObject.Find("Button").GetComponent<Button>();

            mTrackableBehaviour = GetComponent<TrackableBehaviour>();
            // Without a TrackableBehaviour on this object the handler is never registered, so no
            // tracking change ever reaches it.
            if (mTrackableBehaviour) {
                mTrackableBehaviour.RegisterTrackableEventHandler(this);
            }
        }

        #endregion // UNTIY_MONOBEHAVIOUR_METHODS



        #region PUBLIC_METHODS

        /// <summary>
        /// Implementation of the ITrackableEventHandler function called when the
        /// tracking state changes.
        /// </summary>
        public void OnTrackableStateChanged(
                                        TrackableBehaviour.Status previousStatus,
                                        TrackableBehaviour.Status newStatus) {
            if (newStatus == TrackableBehaviour.Status.DETECTED ||
                newStatus == TrackableBehaviour.Status.TRACKED ||
                newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED) {
                OnTrackingFound();
            } else {
                OnTrackingLost();
            }
        }

        #endregion // PUBLIC_METHODS



        #region PRIVATE_METHODS

        private void OnTrackingFound () {
            // Passing true also collects components on inactive children, so parts that are
            // inactive at that moment are switched as well.
            Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
            Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);

            // Enable rendering:
            foreach (Renderer component in rendererComponents) {
                component.enabled = true;
            }

            // Enable colliders:
            foreach (Collider component in colliderComponents) {
                component.enabled = true;
            }

            if (uiButton != null) {
                // Button presses are only possible while the target is visible and no transition runs.
                ButtonScripts buttonScripts = uiButton.GetComponent<ButtonScripts>();
                buttonScripts.targetTracked = true;
                // If ButtonScripts is still inside its 5-second wait when tracking returns, the
                // button stays disabled. PlayStatueAppear then sets it from targetTracked when
                // that wait ends.
                uiButton.interactable = !buttonScripts.inTransition;
            }            

            Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
        }


        private void OnTrackingLost() {
            Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
            Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);

            // Disable rendering:
            foreach (Renderer component in rendererComponents) {
                component.enabled = false;
            }

            // Disable colliders:
            foreach (Collider component in colliderComponents) {
                component.enabled = false;
            }

            if (uiButton != null) {
                uiButton.GetComponent<ButtonScripts>().targetTracked = false;
                // The button is disabled even during a transition; when that transition ends, it
                // reads targetTracked as false and leaves the button disabled.
                uiButton.interactable = false;
            }

            Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " lost");
        }

        #endregion // PRIVATE_METHODS
    }
}
