/*
 * Restarts the smoke puffs on each enable: each child is toggled off and on, its Animator jumps to
 * the start of Play, and the next child follows one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OvenSmoke : MonoBehaviour
{
    void Awake()
    {

    }

    void OnEnable()
    {
        Play();
    }

    void Start()
    {

    }

    void Update()
    {

    }

    void OnDisable()
    {

    }

    public void Play()
    {
        StartCoroutine(PlaySmoke());
    }

    private IEnumerator PlaySmoke()
    {
        foreach(Transform t in gameObject.transform)
        {
            t.gameObject.SetActive(false);
            t.gameObject.SetActive(true);
            t.GetComponent<Animator>().Play("Play",0,0f);
            yield return new WaitForSeconds(1.0f);
        }

    }

}
