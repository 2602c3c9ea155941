/*
 * Builds the Main scene's telephone orders: the phone in the hall, the ringing-call popup, the
 * new-order popup, the order list with two slots and the delivery popup, plus two notification
 * components on GameManager. The flow runs from the phone through the call, whose answer button
 * and popOrderCreate link lead to the new order; the list and completion popups reuse the same
 * phone and memo objects. Talk and OrderSheet build the parts that popups share: a speech bubble
 * that can be tapped to skip, and the bread, reward and customer fields an order draws.
 */
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

/// <summary>The Main scene's phone orders and the local push reminders.</summary>
public static partial class Scenes
{
    /// <summary>
    /// This is the root of the telephone object, and its gCall and memo children are reused by the
    /// order popups below.
    /// </summary>
    const string Phone = "Canvas/World_Hall/Telephone";

    static void Orders()
    {
        Add<M_Notification>("GameManager/Notification");
        Add<Notification_Approval>("GameManager/Notification");

        TapPopTelephone phone = Add<TapPopTelephone>(Phone);
        Add<Image>(phone.gameObject).sprite = Asset<Sprite>("telephone");
        Wire(phone.gameObject, phone.Tap_Telephone);
        Add<Image>(Phone + "/gCall", false).sprite = Asset<Sprite>("telephone_ringing");
        Add<Image>(Phone + "/gMemo_0", false).sprite = Asset<Sprite>("memo");
        Add<Image>(Phone + "/gMemo_1", false).sprite = Asset<Sprite>("memo");
        // Popup is called here for the call and list popups so the phone can hold them, and their
        // own parts are added further down.
        Set(phone, "g_PopCall", Popup("PopSub/popTelephoneCall"));
        Set(phone, "g_PopList", Popup("PopMain/popOrderList"));
        Fill(phone);

        // The ringing phone, answered.
        const string call = "PopSub/popTelephoneCall";
        PopTelephoneCall ringing = Add<PopTelephoneCall>(call);
        Add<Image>(call + "/gr_Telephone/gOFF").sprite = Asset<Sprite>("receiver_down");
        Add<Image>(call + "/gr_Telephone/gON").sprite = Asset<Sprite>("receiver_up");
        Set(ringing, "gOFF", Make(call + "/gr_Telephone/gOFF"));
        Set(ringing, "gON", Make(call + "/gr_Telephone/gON"));
        // The three wave images are added in one pass and then handed to the call under the same
        // names in a second pass.
        foreach (string wave in new[] { "gWave_S", "gWave_M", "gWave_L" }) Add<Image>(call + "/gr_Telephone/" + wave, false).sprite = Asset<Sprite>("wave");
        foreach (string wave in new[] { "gWave_S", "gWave_M", "gWave_L" }) Set(ringing, wave, Make(call + "/gr_Telephone/" + wave));
        Set(ringing, "gr_Telephone", Make(call + "/gr_Telephone"));
        // The answer button calls AnswerThePhone, and the call is also given the new-order popup
        // it leads to.
        Set(ringing, "btnButton", Wire(call + "/btnButton", ringing.AnswerThePhone));
        Set(ringing, "popOrderCreate", Popup("PopSub/popOrderCreate"));
        Fill(ringing);

        // The new order: who calls, what they want and what they pay.
        const string create = "PopSub/popOrderCreate";
        OrderCreateManager order = Add<OrderCreateManager>(create);
        Add<OrderCustomerSound>(create);
        Add<RequestHide>(create);
        Set(Add<HideMemoReload>(create), "gMemo_0", Make(Phone + "/gMemo_0"));
        // This reads back the HideMemoReload added on the line above, so both memos end up on the
        // same component.
        Set(Make(create).GetComponent<HideMemoReload>(), "gMemo_1", Make(Phone + "/gMemo_1"));
        Set(order, "tTalkText", Talk(create + "/tTalkText"));
        Set(order, "saBread", BreadAtlas);
        // The new order and each list slot share the layout built by OrderSheet.
        OrderSheet(order, create, false);
        Fill(order);
        Add<PopButtonClose>(Wire(create + "/btnClose", null));

        // The order list: two memo slots, A and B.
        const string list = "PopMain/popOrderList";
        Add<Text>(list + "/OrderNotText");
        Add<OrderNotText>(list + "/OrderNotText");
        // This is a second HideMemoReload, on the list, and it holds the same two memo objects as
        // the one on the new-order popup.
        HideMemoReload memos = Add<HideMemoReload>(list);
        Set(memos, "gMemo_0", Make(Phone + "/gMemo_0"));
        Set(memos, "gMemo_1", Make(Phone + "/gMemo_1"));
        foreach (string slot in new[] { "A", "B" })
        {
            string path = list + "/" + slot;
            OrderListShow show = Add<OrderListShow>(path);
            Set(show, "saBread", BreadAtlas);
            OrderSheet(show, path, true);
            Set(show, "txtCustomerName", Add<Text>(path + "/txtCustomerName"));
            Set(show, "imgHull", Add<Image>(path + "/txtTimer/imgHull"));
            Set(show, "txtTimer", Add<Text>(path + "/txtTimer"));
            foreach (string side in new[] { "A", "B" })
            {
                // Side A's parts sit directly in the slot and side B's sit under gBreadB, so for
                // slot A, side B gives PopMain/popOrderList/A/gBreadB/txtStorageB.
                string bread = path + (side == "A" ? "" : "/gBreadB");
                Set(show, "txtStorage" + side, Add<Text>(bread + "/txtStorage" + side));
                Set(show, "txtStorageGood" + side, Add<Text>(bread + "/txtStorageGood" + side));
                Set(show, "sliderPack" + side, Add<Slider>(bread + "/sliderPack" + side));
                // number is declared inside the loop, so each pack button's closure keeps its own
                // value: "0" for A and "1" for B.
                string number = side == "A" ? "0" : "1";
                // The pack fields hold the Button component, whereas the cancel and delivery
                // fields below hold the wired objects.
                Set(show, "btnPack" + side, Wire(bread + "/btnPack" + side, () => show.TapPack(number)).GetComponent<Button>());
            }
            Set(show, "gBtnCancel", Wire(path + "/gBtnCancel", show.OrderCancel));
            Set(show, "gBtnDelivery", Wire(path + "/gBtnDelivery", show.OrderDelivery));
            Fill(show);
        }
        Add<AllObjectShow>(list);
        Add<PopButtonClose>(Wire(list + "/btnClose", null));

        // The delivery: the customer's thanks and the reward.
        const string done = "PopSub/popOrderComplete";
        OrderCompleteManager complete = Add<OrderCompleteManager>(Popup(done));
        // The completion popup is handed the phone's TapPopTelephone.
        Set(complete, "scTapPopTelephone", phone);
        Set(complete, "tTalkText", Talk(done + "/tTalkText"));
        // The reward and customer parts are set here directly rather than through OrderSheet, and
        // this popup gets no bread fields.
        foreach (string reward in new[] { "Coin", "Ticket", "Heart" })
            Set(complete, "gReward" + reward, Add<Text>(done + "/gReward" + reward).gameObject);
        Set(complete, "gHat", Add<Image>(done + "/Customer/gHat").gameObject);
        Set(complete, "gGlass", Add<Image>(done + "/Customer/gGlass").gameObject);
        Fill(complete);
        Add<PopButtonClose>(Wire(done + "/btnClose", null));
    }

    /// <summary>A speech bubble whose words run on letter by letter; a tap finishes them.</summary>
    static Text Talk(string path)
    {
        // A Text and a SpeechSystem are added on the same path, and the system is given that Text.
        // Tapping the words calls Skip, and the caller stores the returned Text as tTalkText.
        Text words = Add<Text>(path);
        SpeechSystem speech = Add<SpeechSystem>(path);
        Set(speech, "txtWord", words);
        Wire(words.gameObject, speech.Skip);
        return words;
    }

    /// <summary>The parts an order shows wherever it is drawn: the breads, their counts, the rewards and the customer's hat and glasses.</summary>
    static void OrderSheet(Component sheet, string path, bool list)
    {
        // The field names are fixed, so every sheet passed in is filled under the same names. The
        // B bread's parts and gBreadB itself come from the gBreadB child, for example
        // path/gBreadB/imgBreadB.
        Set(sheet, "txtBreadNameA", Add<Text>(path + "/txtBreadNameA"));
        Set(sheet, "txtBreadCountA", Add<Text>(path + "/txtBreadCountA"));
        Set(sheet, "imgBreadA", Add<Image>(path + "/imgBreadA"));
        Set(sheet, "txtBreadNameB", Add<Text>(path + "/gBreadB/txtBreadNameB"));
        Set(sheet, "txtBreadCountB", Add<Text>(path + "/gBreadB/txtBreadCountB"));
        Set(sheet, "imgBreadB", Add<Image>(path + "/gBreadB/imgBreadB"));
        Set(sheet, "gBreadB", Make(path + "/gBreadB"));
        foreach (string reward in new[] { "Coin", "Ticket", "Heart" })
            Set(sheet, "gReward" + reward, Add<Text>(path + "/gReward" + reward).gameObject);
        Set(sheet, "gHat", Add<Image>(path + "/Customer/gHat").gameObject);
        Set(sheet, "gGlass", Add<Image>(path + "/Customer/gGlass").gameObject);
    }
}
