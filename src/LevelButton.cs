/*
 * Picks a level when a Player-tagged collider stays inside this trigger for 4 seconds. The
 * attached UI Button must be interactable, and this is checked only on entry. loadLevel then
 * stores level and buttonName in PlayerPrefs, calls Manager.Instance.begin and hides menu.
 */
using UnityEngine;
using System.Collections;

public class LevelButton : MonoBehaviour {

	public int level;
	public	GameObject menu;
	public string buttonName = string.Empty;
	private bool activo;
	private Coroutine mark;

	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag=="Player" && GetComponent<UnityEngine.UI.Button>().interactable)
		{
			mark = StartCoroutine (startMark ());
			activo=true;
		}
	}
	
	void OnTriggerExit(Collider other) {
		if(other.gameObject.tag=="Player")
		{
			activo=false;
			if (mark != null)
				StopCoroutine (mark);
		}
	}
	IEnumerator startMark() {
		yield return new WaitForSeconds(4.0f);
		if(activo){
			loadLevel();
		}
	}

	void Start(){
		// A saved key named after buttonName unlocks the button. Nothing here ever locks it.
		if(PlayerPrefs.HasKey(buttonName)){
			GetComponent<UnityEngine.UI.Button>().interactable = true;
		}
	}

	public void loadLevel(){
		PlayerPrefs.SetInt ("level", level);
		PlayerPrefs.SetString ("levelName", buttonName);
		Manager.Instance.begin ();
		menu.SetActive (false);
	}
	
}
