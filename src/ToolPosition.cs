/*
 * Static helpers that turn an object's position into screen, viewport or root-local 2D coordinates
 * through Camera.main and the object's root transform.
 */
using UnityEngine;

public static class ToolPosition
{
    // World Space 対応 | UI Component 対応
    public static Vector2 WorldToScreenPointLeftDown(GameObject xObject)
    {
        // Screen pixels, with the origin at the bottom-left, are treated as a world point and
        // mapped into the root's local space.
        Vector3 vScreen = Camera.main.WorldToScreenPoint(xObject.transform.position);
        Vector2 vLocalOffset = xObject.transform.root.InverseTransformPoint(vScreen);
        return vLocalOffset;
    }
    // World Space 対応 | UI Component はダメ
    public static Vector2 WorldToScreenPointCenter(GameObject xObject)
    {
        Vector3 vWorldPosition = xObject.transform.position;
        // No camera is involved here; this is the world position expressed in the root's local
        // frame.
        Vector2 vLocalOffset = xObject.transform.root.InverseTransformPoint(vWorldPosition);
        return vLocalOffset;
    }
    // World Space 対応 | UI Component はダメ
    public static Vector2 WorldToViewportPointLeftDown(GameObject xObject)
    {
        Vector3 vWorldPosition = xObject.transform.position;
        // Viewport values run from 0 to 1 starting at the bottom-left, and the Vector2 conversion
        // drops the depth in z.
        Vector2 vViewportPoint = Camera.main.WorldToViewportPoint(vWorldPosition);
        return vViewportPoint;
    }
    // World Space 対応 | UI Component 対応
    public static Vector2 WorldToScreenPointLeftDownAsset(GameObject xObject)
    {
        Vector2 vScreen = Camera.main.WorldToScreenPoint(xObject.transform.position);
        return vScreen;
    }
    // WorldSpace はダメ | UI Component 対応
    public static Vector2 WorldToViewportPointCenterUI(GameObject xObject)
    {
        Vector2 viewPoint = new Vector2();
        // The world position is used as a screen point and mapped into the root RectTransform's
        // local rectangle.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(xObject.transform.root.gameObject.GetComponent<RectTransform>(), xObject.transform.position, Camera.main, out viewPoint);
        return viewPoint;
    }
}
