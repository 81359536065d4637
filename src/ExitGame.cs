/*
 * Reloads scene 0 once a Player-tagged collider has stayed in this trigger for 5 seconds. Before
 * reloading, it stops the shared webcam texture and deletes the continue key that Retry and
 * NextLevel set.
 */
using UnityEngine;
using System.Collections;

public class ExitGame : MonoBehaviour {

	private bool activo;
	private Coroutine mark;

	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag=="Player"){
			mark = StartCoroutine (startMark ());
			activo=true;
		}
	}
	
	void OnTriggerExit(Collider other) {
		if(other.gameObject.tag=="Player"){
			if (mark != null)
				StopCoroutine (mark);
			activo=false;
		}
	}
	IEnumerator startMark() {
		yield return new WaitForSeconds(5.0f);
		if(activo){
			WebCam.Instance.webcamTexture.Stop();
			PlayerPrefs.DeleteKey("continue");
			Application.LoadLevel(0);
		}
	}
}
