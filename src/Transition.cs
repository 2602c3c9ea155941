using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

/// <summary>
/// Slides a cover in on enable and out after each scene load, then hides itself.
/// </summary>
public class Transition : MonoBehaviour
{
	string SceneName;
	bool bView;

	void Awake()
	{
	}

	// Start is called before the first frame update
	void Start()
	{
		// シーンが読み込まれた際、呼び出されるイベントを登録
		SceneManager.sceneLoaded += SceneLoaded;
	}

	// Update is called once per frame
	void Update()
	{
	}

	void OnEnable()
	{
		// bView starts false, so enabling slides the cover in.
		TransitionAnimation();
	}

	// 新規シーンが起動した後に実行
	void SceneLoaded(Scene nextSceneName,LoadSceneMode mode)
	{
		// Waits 0.3s so the new scene can settle before the cover slides out.
		Invoke("TransitionAnimation",0.3f);
    }

	// 黒いにくいのスライドオンオフ
	void TransitionAnimation()
	{
		// ON
		if (!bView)
		{
			// シーン名取得
			SceneName = SceneManager.GetActiveScene().name;

			// スライド黒いにくい生成
			transform.localPosition = new Vector3(400,0,0);

			// 黒いにくいスライド
			transform.DOLocalMoveX(0,0.25f);

			bView = true;
		}
		// OFF
		else
		{
			bView = false;
			// スライド黒いにくい消失
			DOTween.Sequence()
				 .Append(transform.DOLocalMoveX(-400,0.25f).SetDelay(0.3f)
				 .OnComplete(() =>
				 {
					 // Disabling lets the next enable run the slide-in again.
					 this.gameObject.SetActive(false);
				 }));
		}
	}
}
