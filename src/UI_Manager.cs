/*
 * Switches the main screen between Hall (with its OutSide and Eat variants), Make, Field and Cook.
 * A switch stores the target in CD, blocks touch and at once closes the panel named by the current
 * CD.C_ScreenName. After 200 ms it hides the old screen's world object, shows the new one's and
 * raises its tab button. CD.C_ScreenName must still hold the previous screen when Close and
 * CloseWorld read it, so it is updated only after those calls. Remodeling, recipe and fever modes
 * only toggle overlays on the current screen.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UniRx.Async;

public class UI_Manager : MonoBehaviour
{
    [SerializeField]
    GameObject gr_Transition;
    [SerializeField]
    GameObject g_Hall, g_Make, g_Field;
    Button btn_Hall, btn_Make, btn_Field;

    [SerializeField]
    GameObject SafeArea_Com, SafeArea_Hall, SafeArea_Make, SafeArea_Field, SafeArea_Cook;
    [SerializeField]
    GameObject World_Make, World_Field, World_Cook;

    [SerializeField]
    GameObject Transition_Cooking;
    [SerializeField]
    GameObject popMakeResult;

    UI_Com ui_Com;
    UI_Hall ui_Hall;
    UI_Make ui_Make;
    UI_Field ui_Field;
    UI_Cook ui_Cook;

    void Awake()
    {
        btn_Hall = g_Hall.GetComponent<Button>();
        btn_Make = g_Make.GetComponent<Button>();
        btn_Field = g_Field.GetComponent<Button>();

        ui_Com = SafeArea_Com.GetComponent<UI_Com>();
        ui_Hall = SafeArea_Hall.GetComponent<UI_Hall>();
        ui_Make = SafeArea_Make.GetComponent<UI_Make>();
        ui_Field = SafeArea_Field.GetComponent<UI_Field>();
        ui_Cook = SafeArea_Cook.GetComponent<UI_Cook>();

        SwitchUiMode("Hall");

        // Collected once here, and FindGameObjectsWithTag returns only active objects, so edit
        // buttons inactive at Awake are never toggled.
        _listTab = GameObject.FindGameObjectsWithTag("Edit_Button");

    }

    void Start()
    {
        btn_Hall.interactable = false;

        // With no stored oven dough, start-up ends here. Otherwise that dough becomes the selected
        // recipe and the make result popup opens.
        if (DB.D_OvenDough == "") return;

        CD.C_SelectRecipe = DB.D_OvenDough;

        BGM.Change("BakeBread");
        btn_Hall.interactable = true;
        popMakeResult.SetActive(true);
    }

    void Update()
    {

    }

    public void SwitchUiMode(string str)
    {
        // World_Transition reads C_FastScreenName to pick its character, so it is set before the
        // transition object is activated.
        CD.C_FastScreenName = str;
        if (str == "Hall") CD.C_EatMode = false;
        gr_Transition.SetActive(true);
        // Touch stays blocked for 650 ms, longer than the 200 ms delay before the new screen
        // appears.
        TouchBlock(650);
        Close(CD.C_ScreenName);
        CloseWorld(CD.C_ScreenName);
        CD.C_ScreenName = str;
        Mode(str);
    }

    /// <summary>
    /// Only records the name and plays the transition; no panel or world object is closed or
    /// opened.
    /// </summary>
    public void SwitchModeHall(string str)
    {
        CD.C_FastScreenName = str;
        gr_Transition.SetActive(true);
        TouchBlock(650);
        CD.C_ScreenName = str;
    }

    public void SwitchCoking()
    {
        CD.C_FastScreenName = "Cook";
        TouchBlock(650);
        Transition_Cooking.SetActive(true);
        // The cooking transition grows to 500x500 in 0.5 s, holds for 2 s and shrinks in 0.5 s. It
        // runs 3 s while the screens switch beneath it after 200 ms.
        DOTween.Sequence()
            .Append(Transition_Cooking.GetComponent<RectTransform>().DOSizeDelta(new Vector2(500f, 500f), 0.5f))
            .AppendInterval(2f)
            .Append(Transition_Cooking.GetComponent<RectTransform>().DOSizeDelta(new Vector2(0f, 0f), 0.5f))
            .OnComplete(() => { Transition_Cooking.SetActive(false); });
        Close(CD.C_ScreenName);
        CloseWorld(CD.C_ScreenName);
        CD.C_ScreenName = "Cook";
        Mode("Cook");
    }

    public void SwitchModeRemodeling(bool b)
    {
        TouchBlock(350);

        // The common UI is hidden while remodeling and restored when it ends. C_ScreenName becomes
        // "Change", or goes back to "Hall".
        ui_Com.Show(!b);
        ui_Hall.ShowRemodeling(b);
        CD.C_ScreenName = b ? "Change" : "Hall";

        foreach (GameObject tab in _listTab)
        {
            tab.GetComponent<Edit_EditButton>().EditMode(b);
        }
    }

    public void SwitchModeRecipe(bool b)
    {
        TouchBlock(350);
        ui_Com.Show(!b);
    }

    public void Fever(bool b)
    {
        TouchBlock(350);
        ui_Com.Show(!b);
        ui_Field.ShowFever(b);
    }

    /// <summary>
    /// Runs 200 ms after the call, once Close has already run; as async void it cannot be awaited.
    /// </summary>
    async void Mode(string str)
    {
        await UniTask.Delay(200);

        switch (str)
        {
            case "Hall":
                SafeArea_Hall.SetActive(true);
                btn_Hall.interactable = false;
                ButtonEffect(str);
                break;
            case "OutSide":
                SafeArea_Hall.SetActive(true);
                btn_Hall.interactable = false;
                ButtonEffect(str);
                break;
            case "Eat":
                SafeArea_Hall.SetActive(true);
                btn_Hall.interactable = false;
                ButtonEffect(str);
                break;
            case "Make":
                World_Make.SetActive(true);
                SafeArea_Make.SetActive(true);
                btn_Make.interactable = false;
                ButtonEffect(str);
                break;
            case "Field":
                World_Field.SetActive(true);
                SafeArea_Field.SetActive(true);
                btn_Field.interactable = false;
                ButtonEffect(str);
                break;
            // Cook has no tab button, so no button is disabled and ButtonEffect is not called.
            case "Cook":
                World_Cook.SetActive(true);
                SafeArea_Cook.SetActive(true);
                break;

        }

    }

    /// <summary>
    /// Runs immediately, unlike Mode and CloseWorld. A name outside the switch, such as "Change",
    /// closes nothing.
    /// </summary>
    void Close(string str)
    {

        switch (str)
        {
            case "Hall":
                ui_Hall.Close();
                btn_Hall.interactable = true;
                break;
            case "OutSide":
                ui_Hall.Close();
                btn_Hall.interactable = true;
                break;
            case "Eat":
                ui_Hall.Close();
                btn_Hall.interactable = true;
                break;
            case "Make":
                ui_Make.Close();
                btn_Make.interactable = true;
                break;
            case "Field":
                ui_Field.Close();
                btn_Field.interactable = true;
                break;
            case "Cook":
                ui_Cook.Close();
                ui_Com.Show(true);
                break;

        }
    }

    async void CloseWorld(string str)
    {
        // The Hall variants have no world object, so only Make, Field and Cook hide one.
        await UniTask.Delay(200);

        switch (str)
        {
            case "Make":
                World_Make.SetActive(false);
                break;
            case "Field":
                World_Field.SetActive(false);
                break;
            case "Cook":
                World_Cook.SetActive(false);
                break;
            default:
                break;

        }

    }

    /// <summary>
    /// Overlapping calls are not counted, so an earlier call's delay ending lifts the block even
    /// while a later call still waits.
    /// </summary>
    async void TouchBlock(int i)
    {
        M_Cover.instance.TouchBlock(true);
        await UniTask.Delay(i);
        M_Cover.instance.TouchBlock(false);
    }

    private GameObject[] _listTab = new GameObject[] { };

    void ButtonEffect(string str)
    {
        // The open tab rises to y 3 and the others drop to 0 over 0.1 s; a name outside the switch
        // leaves all three at 0.
        float isOpenHall = 0, isOpenMake = 0, isOpenField = 0;
        switch (str)
        {
            case "Hall":
                isOpenHall = 3;
                break;
            case "OutSide":
                isOpenHall = 3;
                break;
            case "Eat":
                isOpenHall = 3;
                break;
            case "Make":
                isOpenMake = 3;
                break;
            case "Field":
                isOpenField = 3;
                break;
        }

        g_Hall.GetComponent<RectTransform>().DOAnchorPosY(isOpenHall, 0.1f);
        g_Make.GetComponent<RectTransform>().DOAnchorPosY(isOpenMake, 0.1f);
        g_Field.GetComponent<RectTransform>().DOAnchorPosY(isOpenField, 0.1f);
    }

}
