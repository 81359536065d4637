/*
 * Runs one round of a symbol-matching game. begin builds a random queue of symbol indices for the
 * saved level, previews up to five of them in the lista slots and starts a countdown coroutine.
 * Callers use isCurrent to test a symbol against the queue head and removeCurrent to pop it.
 * Emptying the queue clears activo, which stops the countdown, saves progress and shows the win
 * screens. If time runs out first, the DarkHole game-over sequence plays instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using BrateLor.ParticleTwister;
using UnityEngine.UI;

public class Manager : MonoBehaviour {

    public GameObject[] simbols;
    public RectTransform healthBar;
    public DarkHole hole;
    public GameObject darkHole;

    List<int> simbolList;

    public GameObject winMessage;
    public GameObject winMenu;
    public GameObject health;
    public GameObject menu;
    
    public ParticleSystem black;
    public ParticleSystem blue;

    bool activo;
    
    public GameObject lista;
    public float time = 5;
    
    private static Manager instance = null;
    /// <summary>
    /// Set in Awake, so it names the most recently awakened Manager.
    /// </summary>
    public static Manager Instance
    {
        get{ return instance; }
    }

    
    void Awake() {
        instance = this;
    }

    // Use this for initialization
    void Start () {

        // The key is consumed here so that only one scene load skips the menu.
        if (PlayerPrefs.HasKey("continue"))
        {
            PlayerPrefs.DeleteKey("continue");
            begin();
        }
        else
        {
            menu.SetActive(true);
        }

    }

    public void begin()
    {
        // Must run first: it fills simbolList and sets time, which the loop and the coroutine
        // read.
        CreateList();
        health.SetActive(true);
        for(int i = 0; i < simbolList.Count;i++)
        {
            Position.loadSimbols(simbols[simbolList[i]], this.gameObject.transform);   
        }
        darkHole.SetActive(true);
        activo = true;
        StartCoroutine(StartTime());
    }

    public void CreateList()
    {
        
        // Level 0 is used when no level is saved.
        int level = PlayerPrefs.GetInt("level");
        simbolList = new List<int>();
        lista.SetActive(true);
        for (int i = 0; i < Levels.RocksByLevel[level]; i++)
        {
            // The integer Range excludes its upper bound, so level 0 draws only indices 0 and 1.
            simbolList.Add(Random.Range(0, Levels.DiferentRocksByLevel[level]));
            // Only the first five symbols get a preview slot; removeCurrent fills the rest later.
            if (i < 5)
            {
                GameObject copiaSimbolo = Instantiate<GameObject>(simbols[simbolList[i]]);
                copiaSimbolo.transform.GetChild(1).gameObject.SetActive(false);
                copiaSimbolo.transform.localScale = new Vector3(3.5f, 3.5f, 3.5f);
                copiaSimbolo.transform.SetParent(lista.transform.GetChild(i));
                copiaSimbolo.transform.localPosition= Vector3.zero;
                copiaSimbolo.transform.GetChild(0).gameObject.GetComponent<Rotate>().enabled=false;

            }

        }
        time = Levels.TimeByLevel[level];

    }

    IEnumerator StartTime()
    {
        yield return new WaitForSeconds(0.5f);
        float originalTime = time;
        while (time > 0 && activo)
        {
            // Each 0.1 s tick adds 500/(originalTime*100). That is originalTime*10 ticks, so the
            // offset always grows by about 50 in total; with 35 s, each tick adds about 0.143.
            healthBar.offsetMin = new Vector2(healthBar.offsetMin.x + (500 / (originalTime * 100)), healthBar.offsetMin.y);
            time -= 0.1f;
            black.startSize++;
            blue.startSize++;
            yield return new WaitForSeconds(0.1f);

        }
        // activo is false after a win, so a win never triggers game over.
        if (activo)
        {
            hole.GameOver();
        }


    }

    public bool isCurrent(int simbol)
    {
        bool condition = false;
        // Only the queue head matches; an empty queue never matches.
        if (simbolList.Count > 0 && simbolList[0] == simbol)
        {
            condition = true;
        }
        return condition;
    }

    /// <summary>
    /// Expects a non-empty queue and a preview in slot 0.
    /// </summary>
    public void removeCurrent()
    {
        simbolList.RemoveAt(0);
        Destroy(lista.transform.GetChild(0).GetChild(0).gameObject);
        // Shifts each preview one slot left and stops at the first empty slot.
        for (int i = 1; i < 5 && lista.transform.GetChild(i).childCount>0 ; i++)
        {
            GameObject copiaSimbolo = lista.transform.GetChild(i).GetChild(0).gameObject;
            copiaSimbolo.transform.SetParent (lista.transform.GetChild(i - 1));
            copiaSimbolo.GetComponent<Mover>().mover(1,Vector3.zero);
        }
        // After removal, index 4 is the next symbol without a preview; it fills the freed fifth
        // slot.
        if (simbolList.Count > 4) {
            GameObject copiaSimbolo = Instantiate<GameObject>(simbols[simbolList[4]]);
            copiaSimbolo.transform.GetChild(1).gameObject.SetActive(false);
            copiaSimbolo.transform.localScale = new Vector3(3.5f, 3.5f, 3.5f);
            copiaSimbolo.transform.SetParent(lista.transform.GetChild(4));
            copiaSimbolo.transform.localPosition = Vector3.zero;
            copiaSimbolo.transform.GetChild(0).gameObject.GetComponent<Rotate>().enabled = false;
        }
        if (simbolList.Count == 0)
        {
            activo = false;
            winMenu.SetActive(true);
            winMessage.SetActive(true);
            health.SetActive(false);
            // Finishing level 2 stores level 3 and levelName "0-3", and flags "0-2" with 1.
            int a = PlayerPrefs.GetInt("level");
            a++;
            PlayerPrefs.SetInt("level",  a);
            PlayerPrefs.SetString("levelName", "0-" + a);
            PlayerPrefs.SetInt("0-" + (a-1), 1);
        }
    }

}
