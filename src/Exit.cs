/*
 * Quits the application once a Player-tagged collider has stayed in this trigger for 5 seconds,
 * stopping the shared webcam texture first. Leaving the trigger earlier cancels the wait.
 */
using UnityEngine;
using System.Collections;

public class Exit : MonoBehaviour {

	private bool activo;
	private Coroutine mark;

	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag=="Player")
		{
			mark = StartCoroutine (startMark ());
			activo=true;
		}
	}
	
	void OnTriggerExit(Collider other) {
		if(other.gameObject.tag=="Player")
		{
			if (mark != null)
				StopCoroutine (mark);
			activo=false;
		}
	}
	IEnumerator startMark() {
		yield return new WaitForSeconds(5.0f);
		if(activo){
			WebCam.Instance.webcamTexture.Stop();
			Application.Quit();
		}
	}
}
