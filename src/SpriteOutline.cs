/*
 * Sets the sprite's _Outline and _OutlineColor shader values through a property block. The outline
 * is turned on when enabled and again every frame, in the editor too, and turned off when
 * disabled.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SpriteOutline : MonoBehaviour
{
	public Color color = Color.white;

	private SpriteRenderer spriteRenderer;

	void OnEnable()
	{
		spriteRenderer = GetComponent<SpriteRenderer>();
		UpdateOutline(true);
	}

	void OnDisable()
	{
		UpdateOutline(false);
	}

	void Update()
	{
		UpdateOutline(true);
	}

	void UpdateOutline(bool outline)
	{
		MaterialPropertyBlock mpb = new MaterialPropertyBlock();
		spriteRenderer.GetPropertyBlock(mpb);
		mpb.SetFloat("_Outline", outline ? 1f : 0f);
		mpb.SetColor("_OutlineColor", color);
		spriteRenderer.SetPropertyBlock(mpb);
	}
}
