/*
 * Adds a click listener that calls PopClose on a PopContents found in Start, first on the parent
 * and otherwise on the grandparent.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopButtonClose : MonoBehaviour
{
    PopContents popContents;

    void Awake()
    {
        GetComponent<Button>().onClick.AddListener(Click);
    }

    void Start()
    {
        if (transform.parent.GetComponent<PopContents>() != null)
        {
            popContents = transform.parent.GetComponent<PopContents>();
        }
        else
        {
            popContents = transform.parent.gameObject.transform.parent.GetComponent<PopContents>();
        }
    }

    void Click()
    {
        popContents.PopClose();
    }
}
