using UnityEngine;

public class Rotate : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Turns one degree about the local up axis each frame, so speed depends on frame rate.
		this.transform.Rotate(Vector3.up);

	}
}
