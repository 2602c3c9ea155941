/*
 * Clamps a RectTransform's anchors into the device safe area once, from Awake.
 */
using UnityEngine;

public class SafeArea:MonoBehaviour
{
    RectTransform target;
    void Awake()
    {
        target = GetComponent<RectTransform>();

        ApplySafeArea();
    }

    void ApplySafeArea()
    {
        // セーフエリアサイズを画面の%で正規化する。
        Rect safeArea = Screen.safeArea;

        Vector2 min = safeArea.position;
        Vector2 max = safeArea.position + safeArea.size;

        // Dividing by the screen size turns pixels into anchor fractions. With a height of 2000
        // and a safe area from y 100 to 1900, min.y is 0.05 and max.y is 0.95, so anchors of 0–1
        // clamp to 0.05–0.95.
        min.x /= Screen.width;
        min.y /= Screen.height;
        max.x /= Screen.width;
        max.y /= Screen.height;

        target.anchorMin = new Vector2(
                        Mathf.Clamp(target.anchorMin.x, min.x, max.x),
                        Mathf.Clamp(target.anchorMin.y, min.y, max.y));
        target.anchorMax = new Vector2(
                        Mathf.Clamp(target.anchorMax.x, min.x, max.x),
                        Mathf.Clamp(target.anchorMax.y, min.y, max.y));
    }
}
