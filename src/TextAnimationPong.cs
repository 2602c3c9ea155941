using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Text grabbed in Awake so it is ready before MessageText runs from Start.
/// </summary>
public class TextAnimationPong : MonoBehaviour
{
    Text text;
    private void Awake()
    {
        text = GetComponent<Text>();
    }

    void OnEnable()
    {      
    }

    // Start is called before the first frame update
    void Start()
    {
        MessageText();    
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void MessageText()
    {
              
    }
}
