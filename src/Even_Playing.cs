/*
 * Closes every open quick pop under the "PopQuick" object when the pointer is released, or when it
 * is dragged more than 30 pixels from where it went down, so a swipe dismisses them.
 */
using UnityEngine;

public class Even_Playing : MonoBehaviour
{
    private GameObject g_PopQuick;
    private Vector2 v2_StartPosition;
    private float fSwipeDistance;


    private void Awake()
    {
        g_PopQuick = GameObject.Find("PopQuick").gameObject;
    }
    private void Start()
    {
    }
    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            fSwipeDistance = 0f;
            v2_StartPosition = Input.mousePosition;
        }

        if (Input.GetMouseButton(0))
        {
            fSwipeDistance = Vector2.Distance(v2_StartPosition, Input.mousePosition);
            // While the pointer is held past the threshold, this runs every frame and calls
            // popClose on each child again.
            if (fSwipeDistance > 30f)
            {
                DeletePopQuick();
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            DeletePopQuick();
        }
    }

    private void DeletePopQuick()
    {
        foreach (Transform child in g_PopQuick.transform)
        {
            child.GetComponent<PopQuickContents>().popClose();
        }
    }
}
