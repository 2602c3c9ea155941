/*
 * Maps a serialized choice to one of three fixed colors. Only when runtime apply is ticked does it
 * write that color to this object's Image, and it does so on each enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorSetGraphic : MonoBehaviour {

    [SerializeField]
    private enum ColorType
    {
        White,
        Grey,
        Black,
    }

    [SerializeField]
    private bool _isRuntimeApply;
    [SerializeField]
    private ColorType _colorType;

    private void OnEnable()
    {
        if (_isRuntimeApply == true)
        {
            GetComponent<Image>().color = ColorGet();
        }
    }

    private Color ColorGet()
    {
        switch (_colorType)
        {
            case ColorType.White:
                // Color32 alpha ranges 0 to 255, so 255 is opaque as Black's 1 is.
                return new Color32(255, 255, 255, 255);

            case ColorType.Grey:
                // 128 of 255 per channel is about half brightness, fully opaque.
                return new Color32(128, 128, 128, 255);

            case ColorType.Black:
                // Color takes channels in the 0 to 1 range, so (0, 0, 0, 1) is opaque black.
                return new Color(0f, 0f, 0f, 1);

            default:
                return new Color(255f, 255f, 255f, 1);
        }
    }
}
