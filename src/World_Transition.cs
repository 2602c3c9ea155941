/*
 * Each time this object is enabled, plays a short pop-in of the background and one character
 * sprite chosen from CD.C_FastScreenName. It then deactivates itself, so the next activation
 * replays it.
 */
using UnityEngine;
using DG.Tweening;

public class World_Transition : MonoBehaviour {

	[SerializeField]
	GameObject g_BG;
	[SerializeField]
	GameObject g_Hall;
	[SerializeField]
	GameObject g_Field;
	[SerializeField]
	GameObject g_Make;
	[SerializeField]
	GameObject g_OutSide;

	void Awake () {
		
	}

    void OnEnable()
    {
        WorldTransition();
    }

    /// <summary>
    /// Start runs after the first OnEnable, so these objects are hidden once only after the first
    /// transition has begun, and that transition's character is shown again.
    /// </summary>
    void Start () {
		g_Hall.SetActive(false);
		g_Make.SetActive(false);
		g_Field.SetActive(false);
		g_OutSide.SetActive(false);
		Character().SetActive(true);
	}

	void Update () {
		
	}

	void WorldTransition()
	{
		Character().SetActive(true);
		g_BG.transform.localScale = new Vector3(0f,0f,1f);
		Character().GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);

		// Scales the background to 2 while the character fades in over 0.2 s, holds for 0.3 s,
		// then shrinks and fades out over 0.2 s, 0.7 s in all.
		DOTween.Sequence()
			.Append(g_BG.transform.DOScale(2f,0.2f))
			.Join(Character().GetComponent<SpriteRenderer>().DOFade(1f, 0.2f).SetEase(Ease.OutExpo))
			.AppendInterval(0.3f)
			.Append(g_BG.transform.DOScale(0f,0.2f))
			.Join(Character().GetComponent<SpriteRenderer>().DOFade(0f, 0.2f).SetEase(Ease.InExpo))
			.OnComplete(() => { Character().SetActive(false); gameObject.SetActive(false);});


	}

	GameObject Character()
	{
		switch (CD.C_FastScreenName) {
			case "Hall":
				return g_Hall;
			case "Make":
				return g_Make;
			case "Field":
				return g_Field;
			case "OutSide":
				return g_OutSide;
			// Names without a case, such as "Cook" or "Eat", use the Make character.
			default:
				return g_Make;
		}
	}
}
