/*
 * Starts a 5-second wait when a Player-tagged collider enters and stops it on exit. The wait ends
 * without any further action.
 */
using UnityEngine;
using System.Collections;

public class NewGame : MonoBehaviour {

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
		yield return new WaitForSeconds(5.0f);

	}
}
