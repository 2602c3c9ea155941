/*
 * Passes true to BGM.Down while the object is enabled and false once it is disabled.
 */
using UnityEngine;

public class DisplayDownBGM : MonoBehaviour
{
    private void Awake() { }

    private void OnEnable()
    {
        ChangeBGM(true);
    }

    void Start() { }

    private void Update() { }

    private void OnDisable()
    {
        ChangeBGM(false);
    }
    void ChangeBGM(bool b)
    {
        if (b == true)
        {
            BGM.Down(b);
        }
        else
        {
            BGM.Down(b);
        }
    }
}
