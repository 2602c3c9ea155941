/*
 * Passes acShow to SE.Play whenever the object is enabled and acHide whenever it is disabled; an
 * unassigned clip tests false and is skipped.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DisplayAudio : MonoBehaviour
{
    [SerializeField] private AudioClip acShow; // SE (出現)
    [SerializeField] private AudioClip acHide; // SE (非表示)

    private void Awake()
    {

    }
    private void OnEnable()
    {
        if (acShow) { SE.Play(acShow); }
    }
    private void Start()
    {

    }
    private void Update()
    {
        
    }
    private void OnDisable()
    {
        if (acHide) { SE.Play(acHide); }
    }
}
