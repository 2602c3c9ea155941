/*
 * Forces the CanvasScaler on this object to scale with screen size whenever the component is
 * enabled or reset, in the editor as well as in play. Expand mode grows the canvas width or height
 * so the whole 188 by 344 reference area stays visible.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
[DisallowMultipleComponent]
public class CanvasInitializer : MonoBehaviour
{
    private CanvasScaler _scaler;


    #region Monobehaviour functions

    private void OnEnable() { Execute(); }

    private void Reset() { Execute(); }

    #endregion


    #region Private functions

    private void Execute()
    {
        // The scaler is looked up once and cached, so later calls reuse it.
        if(_scaler == null)
        {
            _scaler = GetComponent<CanvasScaler>();
        }

        _scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
        _scaler.screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;
        _scaler.referenceResolution = new Vector2(188f, 344f);
        _scaler.referencePixelsPerUnit = 1f;
    }

    #endregion
}
