/*
 * When a Player-tagged collider has stayed inside this trigger for 2 seconds, hides selectLevel
 * and shows menu. Leaving earlier stops the pending coroutine and clears activo, so nothing
 * switches.
 */
using UnityEngine;
using System.Collections;

public class Back : MonoBehaviour {

	public GameObject menu;
	public GameObject selectLevel;
	
	private bool activo=false;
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
		yield return new WaitForSeconds(2.0f);
		if(activo){
			selectLevel.SetActive(false);
			menu.SetActive(true);
		}
	}
}
