/*
 * Each time the panel is enabled, shows the captured screenshot CD.C_Screenshot as a thumbnail
 * sized to the screen's shape; Start turns on the description text once.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopShare : MonoBehaviour
{
	#region MEMBER VARIABLES

	[SerializeField]
	private		Image		imgThumbnail;
	[SerializeField]
	private		GameObject	txtDescription;

	
	#endregion

	#region PROPERTIES
	
	#endregion
	#region MONOBEHAVIIOUR
	#region Awake
	private void Awake()
	{
		
	}
	#endregion
	#region OnEnable
	private void OnEnable()
	{	
		Setup();
	}
	#endregion

	#region Start
	private void Start()
	{
		AndroidView();
	}
	#endregion

	#region Update
	private void Update()
	{
		
	}
	#endregion

	#region OnDisable
	private void OnDisable()
	{
		
	}
	#endregion

	#region 追加予約
	#endregion
	#endregion
	#region METHODS

	void Setup()
	{
		//画面比率取得
		float cutWidth = (float)Screen.width / Screen.height;
		//縦サイズ取得
		float fY = imgThumbnail.GetComponent<RectTransform>().sizeDelta.y;
		//縦*画面比率
		imgThumbnail.GetComponent<RectTransform>().sizeDelta = new Vector2(fY * cutWidth, fY);

		// The rect spans the full screen, so the texture must be at least screen-sized.
		Sprite stmSprite = Sprite.Create( CD.C_Screenshot,
										    new Rect( 0.0f, 0.0f,Screen.width,Screen.height),
										    new Vector2(0.0f, 0.0f) );
		imgThumbnail.GetComponent<Image>().sprite = stmSprite;
	}

	private void AndroidView()
	{
		txtDescription.SetActive(true);
	}
	#endregion
}
