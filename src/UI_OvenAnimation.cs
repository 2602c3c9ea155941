using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loops three fire frames, 0.3 seconds each, for a 0.9 second cycle.
/// </summary>
public class UI_OvenAnimation : MonoBehaviour
{
    [SerializeField]
    private Sprite fire_0;
    [SerializeField]
    private Sprite fire_1;
    [SerializeField]
    private Sprite fire_2;

    Image image;

    void Awake()
    {
        image = GetComponent<Image>();
    }

    void OnEnable()
    {
        FireAnimation();
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnDisable()
    {

    }

    void FireAnimation()
    {
        StartCoroutine(Fire());
    }

    IEnumerator Fire()
    {
        image.sprite = fire_0;
        yield return new WaitForSeconds(0.3f);

        image.sprite = fire_1;
        yield return new WaitForSeconds(0.3f);

        image.sprite = fire_2;
        yield return new WaitForSeconds(0.3f);

        // Each cycle starts a new coroutine instead of looping; it stops when the object is
        // disabled, and OnEnable starts it again.
        StartCoroutine(Fire());
    }
}
