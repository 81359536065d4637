/*
 * Spawns simbol at a random point 50 units from the origin, on the world x ≤ 0 side, turned to
 * face target.
 */
using UnityEngine;

public class Position : MonoBehaviour {

	public static void loadSimbols (GameObject simbol, Transform target){
		GameObject g = Instantiate(simbol);

		float random = Random.Range(0.0f,1.0f);

		float y = Random.Range (-1.0f,0.0f);
		// Keeping x within ±(1-y²) makes x²+y² ≤ 1, so the square root for z stays real.
		float x = Random.Range(-(1-Mathf.Pow(y,2)), (1-Mathf.Pow(y,2)));

		bool upDown =  Random.Range(0.0f,1.0f) > 0.5f;

		float z = Mathf.Pow(1-Mathf.Pow(y,2) - Mathf.Pow(x,2),0.5f);
		if(!upDown)
			z *= -1;

		g.transform.position = new Vector3(y*50,z*50,x*50);
		g.transform.LookAt(target);

	}

}
