using UnityEngine;
using UnityEngine.UI;

public class Scroll_Reset : MonoBehaviour
{
    void Awake()
    {
    }

    void OnEnable()
    {
        PositionReset();
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnDisable()
    {
    }

    // 位置初期化
    void PositionReset()
    {
        // 1 is the top, so the list opens scrolled to the start each time it is enabled.
        GetComponent<ScrollRect>().verticalNormalizedPosition = 1.0f;
    }
}
