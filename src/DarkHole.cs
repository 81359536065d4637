/*
 * Ends a lost round: GameOver removes every Simbol object, switches on the listed planes, then a
 * coroutine stretches this object along z while pushing the webcam forward. After that, it shows
 * the loss message and menu.
 */
using UnityEngine;
using System.Collections;
using BrateLor.ParticleTwister;

public class DarkHole : MonoBehaviour {

	private float growing = 0.6f;

    public GameObject[] planes;
    public GameObject webcam;
    public GameObject looseMessage;
    public GameObject looseMenu;

    public void GameOver()
    {
        foreach (Simbol s in FindObjectsOfType<Simbol>())
        {
            Destroy(s.gameObject);
        }

        foreach (GameObject plane in planes)
        {
            plane.SetActive(true);

        }
        StartCoroutine(Darkness());
    }

    IEnumerator Darkness()
    {
        // 100 steps of 0.08 s take about 8 s. The z scale grows by 0.6 per step (60 in total), and
        // the webcam moves 50 units along its local z.
        for (int i = 0; i < 100; i++)
        {
            yield return new WaitForSeconds(0.08f);
            this.transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.y, this.transform.localScale.z + growing);
            webcam.transform.Translate(0, 0, 0.5f);

        }
        looseMessage.SetActive(true);
        looseMenu.SetActive(true);

    }

}
