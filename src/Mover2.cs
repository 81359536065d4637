/*
 * Animates the object's local scale toward a target in 0.01 s steps, then destroys the whole
 * GameObject. mover records the starting values and starts the coroutine. With zero time, it sets
 * the scale at once and removes only this component.
 */
using UnityEngine;
using System.Collections;

public class Mover2 : MonoBehaviour {

	private float tiempo;
	private float tiempoTrascurrido;
	private Vector3 escala;
	private Vector3 rotacion;
	private Vector3 posicionOriginal;
	private Vector3 escalaOriginal;
	private Vector3 rotacionOriginal;
	private float intervalos;
	private bool escalar;
	private bool rotar;


	private float refrescar = 0.01f;

	public void mover (float tiempo, Vector3 escala){
		this.tiempo = tiempo;
		intervalos = tiempo / refrescar;
		this.escala = escala;
		posicionOriginal=this.gameObject.transform.localPosition;
		escalaOriginal = this.gameObject.transform.localScale;
		escalar = true;
		if (tiempo == 0) {
			this.transform.localScale=escala;
			Destroy(this);
			return;
		}
		this.gameObject.SetActive(true);
		StartCoroutine(ejecutarAnimacion());
	}

	private IEnumerator ejecutarAnimacion(){
		//Si se destruye el padre no se ejecuta la corrutina.
		int iterador = System.Convert.ToInt32(intervalos);
		while (iterador > 0) {
			if (escalar) {
				// Adds 1/intervalos of the start-to-target difference per step, e.g. a scale of 1
				// shrinking to Vector3.zero over 100 steps drops 0.01 each step.
				this.transform.localScale = new Vector3 (this.transform.localScale.x+(escala.x-escalaOriginal.x)/intervalos, 
				                                         this.transform.localScale.y+(escala.y-escalaOriginal.y)/intervalos, 
				                                         this.transform.localScale.z+(escala.z-escalaOriginal.z)/intervalos);
			} 
			yield return new WaitForSeconds (refrescar);
			iterador--;
		}
		if (escala!=Vector3.zero) {
			this.transform.localScale = new Vector3 (escala.x, escala.y, escala.z);
		}
		Destroy (this.gameObject);
	}
}
