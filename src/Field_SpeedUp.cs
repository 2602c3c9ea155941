/*
 * Speeds up wheat when tapped: each object tagged "Wheat" that was found at enable time gets
 * SpeedUp(1) with about a 40% chance, because rolls below 0.6 are skipped.
 */
using UnityEngine;

public class Field_SpeedUp : MonoBehaviour
{
    GameObject[] _Wheat;

    void Awake ()
    {
    }

    void OnEnable ()
    {
        _Wheat = GameObject.FindGameObjectsWithTag("Wheat");
    }

    void Start ()
    {
    }

    void Update ()
    {
    }

    private void OnDisable ()
    {
    }

    public void TapSpeedUp()
    {
        // Uses the list cached in OnEnable, so wheat activated later is not affected until this
        // object is enabled again.
        foreach (GameObject g_Wheat in _Wheat)
            if (!(Random.value < 0.6f))
                g_Wheat.GetComponent<Wheat>().SpeedUp(1);
    }
}
