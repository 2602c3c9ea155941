/*
 * Opens a help popup through M_Cover when this object's Button is clicked, showing the
 * GoldTicketSet sprite with localized text.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestionButton : MonoBehaviour
{
    [SerializeField] Sprite GoldTicketSet; // 通行証

    void Awake()
    {
		var button = this.GetComponent<Button>();
		if (button != null)
		{
			// Buttonが存在すればclickedにイベントを登録
			button.onClick.AddListener(Click);
		}
    }
	void OnEnable(){}
	void Start(){}
	void Update(){}
    void OnDisable(){}

    public void Click()
    {
        // PopCheck receives the main text, the close label and the sprite.
        M_Cover.instance.PopCheck(L10N.Key("GoldTicket_QuestionText_Main"), L10N.Key("Close"), GoldTicketSet);
    }
}
