/*
 * Static helpers for random values, plus extension methods that set a sprite's alpha and compute a
 * RectTransform's edges from its anchored position, size, pivot and scale.
 */
using UnityEngine;

public static class ValueClass
{

    public static bool RandomBool()
    {
        // Random.value lies between 0 and 1, so this is true about half the time.
        return Random.value < 0.5f;
    }
    //////////////////////////////////////////// SPECIAL RANDOM

    public static int RandomInt(int _iMax)
    {
        // The integer Range excludes the upper bound: RandomInt(3) yields 0, 1 or 2.
        return Random.Range(0, _iMax);
    }
    public static int RandomInt(int _iMin, int _iMax)
    {
        return Random.Range(_iMin, _iMax);
    }
    public static float RandomFloat(float _fMax)
    {
        // Float Range includes both ends, so both 0 and _fMax can come back.
        return Random.Range(0f, _fMax);
    }
    public static float RandomFloat(float _fMin, float _fMax)
    {
        // Both ends can come back, as with the one-argument form.
        return Random.Range(_fMin, _fMax);
    }


    /// <summary>
    /// スプライトレンダラーのアルファ値（透過度）を変更する
    /// </summary>
    /// <param name="self">SpriteRenderer</param>
    /// <param name="alpha">設定する透過値。0から1で指定する</param>
    public static void SetAlpha(this SpriteRenderer self, float alpha)
    {
        // Color is a struct, so the copy is changed and assigned back; setting self.color.a
        // directly would not compile.
        var color = self.color;
        color.a = alpha;
        self.color = color;
    }
        /// <summary>
        /// アンカが中央、ピボットが中央を前提とした矩形のLeft座標
        /// </summary>
        /// <param name="self">RectTransform</param>
        public static float GetAnchoredPositionLeft(this RectTransform self)
        {
            // Left edge: x minus the part of the width left of the pivot, scaled. With x 100,
            // width 200, pivot 0.5 and scale 1, this gives 0, and the right edge gives 200.
            return self.anchoredPosition.x - self.sizeDelta.x * self.pivot.x * self.localScale.x;
        }

        /// <summary>
        /// アンカが中央、ピボットが中央を前提とした矩形のRight座標
        /// </summary>
        /// <param name="self">RectTransform</param>
        public static float GetAnchoredPositionRight(this RectTransform self)
        {
            return self.anchoredPosition.x + self.sizeDelta.x * (1f - self.pivot.x) * self.localScale.x;
        }

        /// <summary>
        /// アンカが中央、ピボットが中央を前提とした矩形のBottom座標
        /// </summary>
        /// <param name="self">RectTransform</param>
        public static float GetAnchoredPositionBottom(this RectTransform self)
        {
            return self.anchoredPosition.y - self.sizeDelta.y * self.pivot.y * self.localScale.y;
        }

        /// <summary>
        /// アンカが中央、ピボットが中央を前提とした矩形のTop座標
        /// </summary>
        /// <param name="self">RectTransform</param>
        public static float GetAnchoredPositionTop(this RectTransform self)
        {
            return self.anchoredPosition.y + self.sizeDelta.y * (1f - self.pivot.y) * self.localScale.y;
        }

        /// <summary>
        /// アンカが中央、ピボットが中央を前提とした矩形のEdge矩形の取得
        /// </summary>
        /// <param name="self">RectTransform</param>
        /// <returns>取得した矩形</returns>
        public static Rect GetAnchoredEdge(this RectTransform self)
        {

            // Each Rect edge setter keeps the opposite edge fixed, so setting all four yields
            // exactly these edges.
            var rect = new Rect
            {
                xMin = self.GetAnchoredPositionLeft(),
                xMax = self.GetAnchoredPositionRight(),
                yMin = self.GetAnchoredPositionBottom(),
                yMax = self.GetAnchoredPositionTop()
            };

            return rect;
        }
}
