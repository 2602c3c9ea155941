/*
 * Starts the background music once, when the title scene object starts.
 */
using UnityEngine;

public class Title_Event : MonoBehaviour
{
    private void Awake()
    {
    }
    private void Start()
    {
        BGM.StartBGM();
    }
    private void Update()
    {
    }
}
