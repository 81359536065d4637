using UnityEngine;
using System.Collections;

public class Simbol : MonoBehaviour {

	private bool priv=true;
	public int value;
	private Coroutine mark;

	void OnTriggerEnter(Collider other) {
		// Only the symbol whose value is current starts marking.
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
		// The player must stay 1.2 s; leaving stops this coroutine.
		yield return new WaitForSeconds(1.2f);
		// priv keeps removeCurrent from running more than once for this symbol.
		if (priv) {
			Manager.Instance.removeCurrent ();
			priv = false;
			GetComponent<Mover2> ().mover (1.0f, Vector3.zero);
		}
	
	}
}
