/*
 * Plays scripted tutorial dialogues, choosing one of nine sequences by progress number. Each
 * sequence shows localized lines one at a time through seFlowTextAction, sometimes playing a sound
 * first. After each line it waits until the text display calls back. A line given without a
 * speaker reuses the last named one. When a sequence ends, it advances the parent's Event_Tutorial
 * and closes this popup.
 */
using UnityEngine;
using System.Collections;

public class Tutorial_FirstEvent : MonoBehaviour {

    [SerializeField] FlowTextAction seFlowTextAction;

    [SerializeField] AudioClip ac01;
    [SerializeField] AudioClip ac07;
    [SerializeField] AudioClip ac35;
    [SerializeField] AudioClip ac43;
    [SerializeField] AudioClip ac48;
    [SerializeField] AudioClip acCall;
    [SerializeField] AudioClip acAnswer;

    /// <summary>
    /// Set false when a line is sent and true by that line's callback. Every sequence waits on this
    /// single flag, so sequences running at the same time would share it.
    /// </summary>
    private bool bNext;
    private System.Action aAction;
    CanvasGroup cgOwn;

    /// <summary>
    /// Last named speaker; the one-argument Event reuses it. Every sequence names a speaker in its
    /// first line, so the value is set before any reuse.
    /// </summary>
    string sSpeaker;
    void Awake() {
        cgOwn = GetComponent<CanvasGroup>();
    }

    void OnEnable() {
    }

    void Start() {
    }

    void Update() {
    }

    void OnDisable() {
    }


    /// <summary>
    /// Values 1 to 9 each start one coroutine; any other value starts nothing.
    /// </summary>
    public void EventAction(int _iProgress)
    {
        switch (_iProgress)
        {
            case 1: StartCoroutine(EventStart()); break;
            case 2: StartCoroutine(EventKitchen()); break;
            case 3: StartCoroutine(EventFarm()); break;
            case 4: StartCoroutine(EventFarmAfter()); break;
            case 5: StartCoroutine(EventKitchenAfter()); break;
            case 6: StartCoroutine(EventKitchenWait()); break;
            case 7: StartCoroutine(EventKitchenBake()); break;
            case 8: StartCoroutine(EventHallSet()); break;
            case 9: StartCoroutine(EventHallTodo()); break;
        }
    }

    /// <summary>
    /// The longest sequence, 29 lines, switches speakers among Owner, Telephone and Grandmother.
    /// ac01, ac07, acCall and acAnswer play just before the lines they precede.
    /// </summary>
    private IEnumerator EventStart()
    {
        SE.Play(ac01);
        Event("Owner", J_Localize("Tutorial_01"));
        yield return new WaitUntil(() => bNext);
        Event(J_Localize("Tutorial_02"));
        yield return new WaitUntil(() => bNext);
        Event(J_Localize("Tutorial_03"));
        yield return new WaitUntil(() => bNext);
        Event(J_Localize("Tutorial_04"));
        yield return new WaitUntil(() => bNext);
        Event(J_Localize("Tutorial_05"));
        yield return new WaitUntil(() => bNext);
        Event(J_Localize("Tutorial_06"));
        yield return new WaitUntil(() => bNext);

        SE.Play(ac07);
        Event(J_Localize("Tutorial_07"));
        yield return new WaitUntil(() => bNext);

        SE.Play(acCall);
        Event("Telephone", J_Localize("Tutorial_08"));
        yield return new WaitUntil(() => bNext);
        Event("Owner", J_Localize("Tutorial_09"));
        yield return new WaitUntil(() => bNext);

        SE.Play(acAnswer);
        Event("Telephone", J_Localize("Tutorial_10"));
        yield return new WaitUntil(() => bNext);
        Event("Grandmother", J_Localize("Tutorial_11"));
        yield return new WaitUntil(() => bNext);
        Event(J_Localize("Tutorial_12"));
        yield return new WaitUntil(() => bNext);
        Event("Owner", J_Localize("Tutorial_13"));
        yield return new WaitUntil(() => bNext);
        Event("Grandmother", J_Localize("Tutorial_14"));
        yield return new WaitUntil(() => bNext);
        Event("Grandmother", J_Localize("Tutorial_15"));
        yield return new WaitUntil(() => bNext);
        Event("Owner", J_Localize("Tutorial_16"));
        yield return new WaitUntil(() => bNext);
        Event("Grandmother", J_Localize("Tutorial_17"));
        yield return new WaitUntil(() => bNext);
        Event(J_Localize("Tutorial_18"));
        yield return new WaitUntil(() => bNext);
        Event(J_Localize("Tutorial_19"));
        yield return new WaitUntil(() => bNext);
        Event("Owner", J_Localize("Tutorial_20"));
        yield return new WaitUntil(() => bNext);

        Event(J_Localize("Tutorial_21"));
        yield return new WaitUntil(() => bNext);
        Event(J_Localize("Tutorial_22"));
        yield return new WaitUntil(() => bNext);
        Event("Grandmother", J_Localize("Tutorial_23"));
        yield return new WaitUntil(() => bNext);
        Event(J_Localize("Tutorial_24"));
        yield return new WaitUntil(() => bNext);
        Event(J_Localize("Tutorial_25"));
        yield return new WaitUntil(() => bNext);
        Event("Owner", J_Localize("Tutorial_26"));
        yield return new WaitUntil(() => bNext);

        SE.Play(acAnswer);
        Event("Telephone", J_Localize("Tutorial_27"));
        yield return new WaitUntil(() => bNext);
        Event("Owner", J_Localize("Tutorial_28"));
        yield return new WaitUntil(() => bNext);
        Event(J_Localize("Tutorial_29"));
        yield return new WaitUntil(() => bNext);

        // Runs only after the last line's callback has fired: first the tutorial advances, then
        // this popup closes.
        transform.parent.GetComponent<Event_Tutorial>().ActionTutorial();
        GetComponent<PopContents>().PopClose();
    }

    private IEnumerator EventKitchen()
    {
        Debug.Log("EventKitchen");
        Event("Owner", J_Localize("Tutorial_30"));
        yield return new WaitUntil(() => bNext);
        Event(J_Localize("Tutorial_31"));
        yield return new WaitUntil(() => bNext);
        Event(J_Localize("Tutorial_32"));
        yield return new WaitUntil(() => bNext);
        Event(J_Localize("Tutorial_33"));
        yield return new WaitUntil(() => bNext);

        transform.parent.GetComponent<Event_Tutorial>().ActionTutorial();
        GetComponent<PopContents>().PopClose();
    }

    private IEnumerator EventFarm()
    {
        Event("Owner", J_Localize("Tutorial_34"));
        yield return new WaitUntil(() => bNext);
        SE.Play(ac35);
        Event(J_Localize("Tutorial_35"));
        yield return new WaitUntil(() => bNext);
        Event(J_Localize("Tutorial_36"));
        yield return new WaitUntil(() => bNext);

        transform.parent.GetComponent<Event_Tutorial>().ActionTutorial();
        GetComponent<PopContents>().PopClose();
    }

    private IEnumerator EventFarmAfter()
    {
        // Opens popTouchBlock on PopTutorial before the first line is shown.
        GameObject.Find("PopTutorial").GetComponent<PopManager>().Open("popTouchBlock");
        Event("Owner", J_Localize("Tutorial_37"));
        yield return new WaitUntil(() => bNext);
        Event(J_Localize("Tutorial_38"));
        yield return new WaitUntil(() => bNext);

        transform.parent.GetComponent<Event_Tutorial>().ActionTutorial();
        GetComponent<PopContents>().PopClose();
    }

    private IEnumerator EventKitchenAfter()
    {
        Event("Owner", J_Localize("Tutorial_39"));
        yield return new WaitUntil(() => bNext);
        Event(J_Localize("Tutorial_40"));
        yield return new WaitUntil(() => bNext);

        transform.parent.GetComponent<Event_Tutorial>().ActionTutorial();
        GetComponent<PopContents>().PopClose();
    }


    private IEnumerator EventKitchenWait()
    {
        Event("Owner", J_Localize("Tutorial_41"));
        yield return new WaitUntil(() => bNext);
        Event(J_Localize("Tutorial_42"));
        yield return new WaitUntil(() => bNext);

        transform.parent.GetComponent<Event_Tutorial>().ActionTutorial();
        GetComponent<PopContents>().PopClose();
    }

    private IEnumerator EventKitchenBake()
    {
        SE.Play(ac43);
        Event("Owner", J_Localize("Tutorial_43"));
        yield return new WaitUntil(() => bNext);
        Event(J_Localize("Tutorial_44"));
        yield return new WaitUntil(() => bNext);
        Event(J_Localize("Tutorial_45"));
        yield return new WaitUntil(() => bNext);

        transform.parent.GetComponent<Event_Tutorial>().ActionTutorial();
        GetComponent<PopContents>().PopClose();
    }

    private IEnumerator EventHallSet()
    {
        Event("Owner", J_Localize("Tutorial_46"));
        yield return new WaitUntil(() => bNext);
        Event(J_Localize("Tutorial_47"));
        yield return new WaitUntil(() => bNext);

        SE.Play(ac48);
        Event(J_Localize("Tutorial_48"));
        yield return new WaitUntil(() => bNext);

        transform.parent.GetComponent<Event_Tutorial>().ActionTutorial();
        GetComponent<PopContents>().PopClose();
    }

    private IEnumerator EventHallTodo()
    {
        Event("Owner", J_Localize("Tutorial_49"));
        yield return new WaitUntil(() => bNext);
        Event(J_Localize("Tutorial_50"));
        yield return new WaitUntil(() => bNext);

        transform.parent.GetComponent<Event_Tutorial>().ActionTutorial();
        GetComponent<PopContents>().PopClose();
        // Only this final sequence also closes popTodoList. It opens popLoginBonus only when
        // NetworkChecker.Status() returns true.
        PopMain.Close("popTodoList");

        if (NetworkChecker.Status())
        {
            PopMain.Open("popLoginBonus");
        }
    }

    private void Event(string _sTarget, string _sText)
    {
        // Storing the name lets later one-argument calls keep it; for example, Tutorial_02 through
        // Tutorial_07 are all sent as Owner.
        sSpeaker = _sTarget;
        SendSpeaker(sSpeaker, _sText); 
    }

    private void Event(string _sText)
    {
        SendSpeaker(sSpeaker, _sText);
    }

    private void SendSpeaker(string _sTarget,string _sText)
    {
        // Cleared before sending, so the WaitUntil that follows cannot pass on the previous line's
        // true value.
        bNext = false;
        // A new callback is made for each line. When seFlowTextAction invokes it, the waiting
        // coroutine resumes on its next check.
        aAction = () => {
            bNext = true;
        };

        seFlowTextAction.SendMessage(aAction, _sTarget, _sText);
    }

    private string J_Localize(string _sData)
    {
        // Resolves the key against DB.D_Localize through J_InLocalize.instance and returns the
        // resulting text.
        return J_InLocalize.instance.Key(_sData, DB.D_Localize);
    }
}
