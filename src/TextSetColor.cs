using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Colours an ingredient count Text: red when the inventory holds too little, brown otherwise.
/// </summary>
public class TextSetColor : MonoBehaviour
{
    public void ColorRed()
    {
        GetComponent<Text>().color = new Color32(220, 50, 50, 255);
    }

    public void ColorBrown()
    {
        GetComponent<Text>().color = new Color32(100, 60, 30, 255);
    }
}
