/*
 * Instance returns the last instance to run Awake. Start creates a default webcam texture, puts it
 * on this object's renderer material and plays it.
 */
using UnityEngine;

public class WebCam : MonoBehaviour {
	
	public WebCamTexture webcamTexture;
	private static WebCam instance=null;
	
	public static WebCam Instance{
		get{
			return instance;
		}
	}
	void Awake(){
		instance=this;
	}
	// Use this for initialization
	void Start () {
		webcamTexture = new WebCamTexture ();
		GetComponent<Renderer> ().material.mainTexture = webcamTexture;
		webcamTexture.Play ();
	}
}
