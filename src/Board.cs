/*
 * Each time the object is enabled, shows the stored level of one ground plot on a label: "Max" at
 * level 4 and otherwise "x" plus the number, for example "x2".
 */
using UnityEngine.UI;
using UnityEngine;

public class Board : MonoBehaviour
{
    [SerializeField] private Text txt_Level;
    [SerializeField] private int GroundNumber;

    void Awake ()
    {
    }

    void OnEnable ()
    {
        ReloadLevel();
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

    void ReloadLevel ()
    {
        int _level = DB.D_Level["Ground_" + GroundNumber];
        if (_level != 4)
            txt_Level.text = "x" + _level;
        else
            txt_Level.text = "Max";
    }
}
