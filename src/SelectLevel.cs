/*
 * Shows selectLevel and hides menu once a Player-tagged collider has stayed in this trigger for 2
 * seconds. Leaving earlier stops the coroutine and clears activo, so nothing switches.
 */
using UnityEngine;
using System.Collections;

public class SelectLevel : MonoBehaviour {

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
			selectLevel.SetActive(true);
			menu.SetActive(false);
		}

	}
}
