/*
 * After a Player-tagged collider stays 2.5 seconds in this trigger, calls manager.begin. It then
 * hides the help message, exit and start objects and shows the health bar. Leaving earlier cancels
 * the wait.
 */
using UnityEngine;
using System.Collections;

public class StartGame : MonoBehaviour {

	public GameObject start;
	public GameObject exit;
	public GameObject healthBar;
	public Manager manager;
	public GameObject helpMessage;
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
		yield return new WaitForSeconds(2.5f);
		manager.begin();
		helpMessage.SetActive(false);
		exit.SetActive(false);
		start.SetActive(false);
		healthBar.SetActive(true);
	}
}
