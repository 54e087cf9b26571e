using UnityEngine;

public class Billboard : MonoBehaviour {
    // Update is called once per frame
    void Update () {
        // Limited Billboard
        Vector3 targetPos = transform.position + Camera.main.transform.rotation * Vector3.forward;
        // Flattening the target to the label's own height keeps it upright, turning only around
        // the vertical axis.
        targetPos.y = transform.position.y;
        transform.LookAt(targetPos, Vector3.up);
	}
}
