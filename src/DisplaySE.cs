/*
 * Plays OpenSE through SE.Play when the object is enabled and CloseSE when it is disabled.
 */
using UnityEngine;

public class DisplaySE : MonoBehaviour
{
    [SerializeField] private AudioClip OpenSE;
    [SerializeField] private AudioClip CloseSE;

    private void Awake() { }

    private void OnEnable()
    {
        PlaySE(true);
    }

    void Start() { }

    private void Update() { }

    private void OnDisable()
    {
        PlaySE(false);
    }
    void PlaySE(bool b)
    {
        if (b == true)
        {
            // Unity's bool test skips an unassigned or destroyed clip, so either sound can be left
            // empty.
            if (OpenSE)
            {
                SE.Play(OpenSE);
            }
        }
        else
        {
            if (CloseSE)
            {
                SE.Play(CloseSE);
            }
        }
    }
}
