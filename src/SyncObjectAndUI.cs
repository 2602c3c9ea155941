using UnityEngine;

public class SyncObjectAndUI : MonoBehaviour
{
    public GameObject g_UI;//対象uiオブジェクト
    void Awake()
    {

    }

    // Start is called before the first frame update
    void Start()
    {
        ObjectToUIMove();
    }

    // Update is called once per frame
    void Update()
    {
        ObjectToUIMove();
    }

    void ObjectToUIMove()
    {
        // Moves the UI object every frame to the screen point of this object as seen by the main
        // camera.
        g_UI.transform.position = RectTransformUtility.WorldToScreenPoint(Camera.main, transform.position);
    }
}
