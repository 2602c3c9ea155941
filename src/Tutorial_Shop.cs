/*
 * Runs short localized tutorials for four shops, chosen by name. StartTutorial records the name
 * and starts a coroutine. The coroutine points scX at that shop's FlowText, shows gButtonTutorial,
 * and sends lines one by one, waiting for FlowText's callback after each. Tap_Next uses the same
 * name to skip the current shop's text. At the end the button is hidden and a per-shop tutorial
 * flag is stored through EventClass and LogClass.
 */
using UnityEngine;
using System.Collections;

public class Tutorial_Shop : MonoBehaviour {

    [SerializeField] GameObject gButtonTutorial;

    [SerializeField]
    FlowText scCoinText;
    [SerializeField]
    FlowText scTicketText;
    [SerializeField]
    FlowText scHeartText;
    [SerializeField]
    FlowText scStampText;

    /// <summary>
    /// The current shop's text. Send writes to it, so each sequence sets it before its first Send.
    /// </summary>
    FlowText scX;

    private bool bNext;
    private System.Action aAction;

    private string sShopName;

    void Awake () {	}

    void OnEnable () {
    }

    void Start () {
        gButtonTutorial.SetActive(false);
	}

	void Update () {
	}

    void OnDisable () {
    }

    /// <summary>
    /// An unset or unknown name matches no case, so the tap does nothing.
    /// </summary>
    public void Tap_Next()
    {
        switch (sShopName)
        {
            case "Coin": scCoinText.Skip(); break;

            case "Ticket": scTicketText.Skip();break;

            case "Heart": scHeartText.Skip(); break;

            case "Stamp": scStampText.Skip();break;
        }
    }

    /// <summary>
    /// Only Coin, Ticket, Heart and Stamp start a sequence, with 2, 5, 8 and 5 lines respectively.
    /// Any other name is still stored in sShopName.
    /// </summary>
    public void StartTutorial(string _sEventName)
    {
        sShopName = _sEventName;

        switch (_sEventName)
        {
            case "Coin": StartCoroutine(TutorialCoinShop()); break;

            case "Ticket": StartCoroutine(TutorialTicketShop());break;

            case "Heart": StartCoroutine(TutorialHeartShop()); break;

            case "Stamp": StartCoroutine(TutorialStampShop());break;
        }

    }

    private IEnumerator TutorialCoinShop()
    {
        scX = scCoinText;
        gButtonTutorial.SetActive(true);

        // Every line passes true as the arrow argument except the last line of each sequence.
        Send("Tutorial_51", true);
        yield return new WaitUntil(() => bNext);
        Send("Tutorial_52", false);
        yield return new WaitUntil(() => bNext);

        gButtonTutorial.SetActive(false);
        // Flag names follow the shop, such as Tutorial_CoinShop, and are set only after every line
        // has called back.
        EventClass.Set("Tutorial_CoinShop");
        LogClass.Set("Tutorial_CoinShop");
    }

    private IEnumerator TutorialHeartShop()
    {
        scX = scHeartText;
        gButtonTutorial.SetActive(true);

        Send("Tutorial_53", true);
        yield return new WaitUntil(() => bNext);
        Send("Tutorial_54", true);
        yield return new WaitUntil(() => bNext);
        Send("Tutorial_55", true);
        yield return new WaitUntil(() => bNext);
        Send("Tutorial_56", true);
        yield return new WaitUntil(() => bNext);
        Send("Tutorial_57", true);
        yield return new WaitUntil(() => bNext);
        Send("Tutorial_58", true);
        yield return new WaitUntil(() => bNext);
        Send("Tutorial_59", true);
        yield return new WaitUntil(() => bNext);
        Send("Tutorial_60", false);
        yield return new WaitUntil(() => bNext);

        gButtonTutorial.SetActive(false);
        EventClass.Set("Tutorial_HeartShop");
        LogClass.Set("Tutorial_HeartShop");
    }
    
    private IEnumerator TutorialTicketShop()
    {
        scX = scTicketText;
        gButtonTutorial.SetActive(true);

        Send("Tutorial_61", true);
        yield return new WaitUntil(() => bNext);
        Send("Tutorial_62", true);
        yield return new WaitUntil(() => bNext);
        Send("Tutorial_63", true);
        yield return new WaitUntil(() => bNext);
        Send("Tutorial_64", true);
        yield return new WaitUntil(() => bNext);
        Send("Tutorial_65", false);
        yield return new WaitUntil(() => bNext);
   
        gButtonTutorial.SetActive(false);
        EventClass.Set("Tutorial_TicketShop");
        LogClass.Set("Tutorial_TicketShop");
    }

    private IEnumerator TutorialStampShop()
    {
        scX = scStampText;
        gButtonTutorial.SetActive(true);

        Send("Tutorial_66", true);
        yield return new WaitUntil(() => bNext);
        Send("Tutorial_67", true);
        yield return new WaitUntil(() => bNext);
        Send("Tutorial_68", true);
        yield return new WaitUntil(() => bNext);
        Send("Tutorial_69", true);
        yield return new WaitUntil(() => bNext);
        Send("Tutorial_70", false);
        yield return new WaitUntil(() => bNext);

        gButtonTutorial.SetActive(false);
        EventClass.Set("Tutorial_StampShop");
        LogClass.Set("Tutorial_StampShop");
    }

    public void Send(string _sText, bool _bArrow)
    {
        // Reset first, so the following WaitUntil waits for this line's own callback.
        bNext = false;
        aAction = () => {
            bNext = true;
        };

        // The key is localized through L10N.Key before it goes to the current FlowText.
        scX.Send(aAction, L10N.Key(_sText), _bArrow);
    }
}
