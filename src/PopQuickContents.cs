using UnityEngine;
using DG.Tweening;

/// <summary>
/// Short-lived toast that pops in when enabled and destroys itself after closing.
/// </summary>
public class PopQuickContents : MonoBehaviour
{

	void Awake()
	{

	}

	void OnEnable()
	{
		OpenAnimation();
	}

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	void OnDestroy()
	{

	}

	
	public void popClose()
	{
		// While the shared PopCheck.Show flag is true, close requests are ignored and the toast
		// stays.
		if(PopCheck.Show==false){
			CloseAnimation();
			// 0.3 s leaves the 0.2 s close animation time to finish before the object is
			// destroyed.
			Destroy(gameObject,0.3f);
		}
	}
	public void popClose(bool b)
	{
		// The flag is static, so setting it here changes how every toast responds to later close
		// requests.
		PopCheck.Show=b;	
		if(PopCheck.Show==false){
			CloseAnimation();
			Destroy(gameObject,0.3f);
		}
	}

	

	void OpenAnimation()
	{
		DOTween.Sequence ()
			.Append(GetComponent<CanvasGroup> ().DOFade (0, 0.2f).From())
			.Join(GetComponent<RectTransform> ().DOScale (new Vector2 (0.5f, 0.5f), 0.2f).From().SetEase(Ease.OutBack));
	}

	void CloseAnimation()
	{
		DOTween.Sequence ()
			.Append (GetComponent<CanvasGroup> ().DOFade (0, 0.2f))
			.Join( GetComponent<RectTransform> ().DOScale (new Vector2 (0.5f, 0.5f), 0.2f));
	}
}
