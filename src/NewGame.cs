using UnityEngine;
using System.Collections;

public class NewGame : MonoBehaviour {

	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag=="Player"){
			StartCoroutine (startMark ());
		}
	}
	
	void OnTriggerExit(Collider other) {
		if(other.gameObject.tag=="Player"){
			StopCoroutine (startMark ());
		}
	}
	/// <summary>
	/// Waits 5 s and does nothing else.
	/// </summary>
	IEnumerator startMark() {
		yield return new WaitForSeconds(5.0f);

	}
}
