// Stand-in for the Vuforia tracker: OnTrackerUpdate calls the handlers.
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia {
    public interface ITrackableEventHandler {
        void OnTrackableStateChanged (TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
    }

    public class TrackableBehaviour : MonoBehaviour {
        public enum Status { UNKNOWN, UNDEFINED, NOT_FOUND, DETECTED, TRACKED, EXTENDED_TRACKED }

        public string TrackableName;
        Status status = Status.UNKNOWN;
        List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

        public void RegisterTrackableEventHandler (ITrackableEventHandler handler) { handlers.Add(handler); }

        public void OnTrackerUpdate (Status newStatus) {
            Status previousStatus = status;
            status = newStatus;
            foreach (ITrackableEventHandler handler in handlers) handler.OnTrackableStateChanged(previousStatus, newStatus);
        }
    }
}
