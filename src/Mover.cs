/*
 * Moves the object's local position through a queue of targets in 0.01 s steps. mover adds a
 * target and starts the coroutine only when the queue was empty, so later targets wait their turn.
 * Start creates the queue, so mover must not run before Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Mover : MonoBehaviour {

	private float tiempo;
	private float tiempoTrascurrido;

	private List<Vector3> destino;
	private Vector3 destinoActual;
	private Vector3 posicionOriginal;
	private float intervalos;
	private bool escalar;
	private bool rotar;


	private float refrescar = 0.01f;

	// Use this for initialization
	void Start () {
		destino = new List<Vector3> ();
	}

	public void mover (float tiempo, Vector3 destino){
		this.tiempo = tiempo;
		// Step count, e.g. tiempo 1 gives 100 steps. Each call overwrites it, so queued moves use
		// the latest tiempo.
		intervalos = tiempo / refrescar;
		this.destino.Add (destino);
		if(this.destino.Count==1){
			this.destinoActual=destino;
			this.posicionOriginal=this.gameObject.transform.localPosition;
			StartCoroutine(ejecutarAnimacion());
		}

	}

	private IEnumerator ejecutarAnimacion(){
		int iterador = System.Convert.ToInt32(intervalos);
		while (destino.Count>0) {
			iterador=System.Convert.ToInt32(intervalos);
			while(iterador > 0){
				// Each step adds 1/intervalos of the original-to-target gap, e.g. a gap of 2 over
				// 100 steps moves 0.02 per step.
				this.transform.localPosition = new Vector3 (this.transform.localPosition.x+(destinoActual.x-posicionOriginal.x)/intervalos, 
					                                            this.transform.localPosition.y+(destinoActual.y-posicionOriginal.y)/intervalos, 
					                                            this.transform.localPosition.z+(destinoActual.z-posicionOriginal.z)/intervalos);
				yield return new WaitForSeconds(refrescar);
				iterador--;
			}
			// Nudges a thirtieth of the remaining gap, in the parent's space where the gap is
			// measured.
			this.transform.localPosition += new Vector3((destinoActual.x-this.transform.localPosition.x)/30,
		                         	 (destinoActual.y-this.transform.localPosition.y)/30,
		                         	 (destinoActual.z-this.transform.localPosition.z)/30);
			destino.RemoveAt(0);
			if(destino.Count>0){
				posicionOriginal=this.transform.localPosition;
				destinoActual=this.destino[0];
			}
		}
	}

}
