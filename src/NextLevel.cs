using UnityEngine;
using System.Collections;

public class NextLevel : MonoBehaviour {

	public WebCam webCam;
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
	/// <summary>
	/// After 2 s, reloads scene 0 with continue set, so the level that removeCurrent advanced to
	/// begins; after the last level (10) the level key is cleared instead and the menu shows.
	/// </summary>
	IEnumerator startMark() {
		yield return new WaitForSeconds(2.0f);
		if(PlayerPrefs.GetInt("level") != 10){
			PlayerPrefs.SetInt ("continue", 1);
			webCam.webcamTexture.Stop();
			Application.LoadLevel (0);
		}
		else{
			PlayerPrefs.DeleteKey("level");
			webCam.webcamTexture.Stop();
			Application.LoadLevel(0);
		}

	}
}
