/*
 * Hides the sprite at once, then over 0.2 seconds moves it to local Y 3 while it fades in during
 * the first 0.1 seconds. It then fades out over 0.1 seconds and the object is destroyed.
 */
using UnityEngine;
using DG.Tweening;

public class Wheat_SpeedUp_FX : MonoBehaviour {

	void Awake ()
    {
    }

	void OnEnable ()
    {
	}

	void Start ()
    {
        // Called from Start rather than OnEnable, so the effect plays once in the object's life
        // even if the object is toggled.
        Show();
    }

	void Update ()
    {
    }

	void OnDisable ()
    {
	}

    void Show()
    {
        SpriteRenderer sprite = GetComponent<SpriteRenderer>();

        DOTween.Sequence().Append(
            sprite.DOFade(0  , 0f)
        ).Append(
            transform.DOLocalMoveY(3 , 0.2f)
        ).Join(
            sprite.DOFade(1 , 0.1f).SetEase(Ease.OutQuart)
        ).Append(
        sprite.DOFade(0, 0.1f).SetEase(Ease.InSine)
        ).OnComplete(
            () =>
            {
                Destroy(gameObject);
            }
        );
    }
}
