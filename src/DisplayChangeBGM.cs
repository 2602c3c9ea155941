/*
 * Switches background music on enable and disable. An empty name leaves the music unchanged,
 * "Default" picks DB.D_BGM, and any other name goes to BGM.Change.
 */
using UnityEngine;

public class DisplayChangeBGM : MonoBehaviour
{
    [SerializeField] private string OpenBGM;
    [SerializeField] private string CloseBGM;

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
    /// <summary>
    /// b is true on enable, which uses OpenBGM, and false on disable, which uses CloseBGM.
    /// </summary>
    void ChangeBGM(bool b)
    {
        if (b == true)
        {
            if (OpenBGM == "")
            {
                return;
            }
            if (OpenBGM == "Default")
            {
                BGM.Change(DB.D_BGM);
                return;
            }
            BGM.Change(OpenBGM);
        }
        else
        {
            if (CloseBGM == "")
            {
                return;
            }
            if (CloseBGM == "Default")
            {
                BGM.Change(DB.D_BGM);
                return;
            }
            BGM.Change(CloseBGM);
        }
    }
}
