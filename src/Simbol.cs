/*
 * Marks this symbol when the player dwells 1.2 seconds in its trigger, but only if
 * Manager.Instance.isCurrent accepts its value on entry. Marking calls removeCurrent, then Mover2
 * shrinks the symbol to zero over 1 second and destroys it.
 */
using UnityEngine;
using System.Collections;

public class Simbol : MonoBehaviour {

	private bool unmarked=true;
	public int value;
	private Coroutine mark;

	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag=="Player" && Manager.Instance.isCurrent(value)) {
			mark = StartCoroutine (startMark ());
		}
	}
	
	void OnTriggerExit(Collider other) {
		if(other.gameObject.tag=="Player") {
			if (mark != null)
				StopCoroutine (mark);
		}
	}
	IEnumerator startMark() {
		yield return new WaitForSeconds(1.2f);
		// unmarked keeps removeCurrent from running more than once for this symbol.
		if (unmarked) {
			Manager.Instance.removeCurrent ();
			unmarked = false;
			GetComponent<Mover2> ().mover (1.0f, Vector3.zero);
		}
	
	}
}
