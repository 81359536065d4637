/*
 * After a Player-tagged collider stays in this trigger for 2 seconds, sets continue to 1, stops
 * the assigned webcam texture and reloads scene 0. Leaving earlier cancels this.
 */
using UnityEngine;
using System.Collections;

public class Retry : MonoBehaviour {

	public WebCam webCam;
	private Coroutine mark;

	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag=="Player"){
			mark = StartCoroutine (startMark ());
		}
	}
	
	void OnTriggerExit(Collider other) {
		if(other.gameObject.tag=="Player"){
			if (mark != null)
				StopCoroutine (mark);
		}
	}
	IEnumerator startMark() {
		yield return new WaitForSeconds(2.0f);
		PlayerPrefs.SetInt ("continue", 1);
		webCam.webcamTexture.Stop();
		Application.LoadLevel (0);
	}
}
