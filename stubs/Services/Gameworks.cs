// Stand-in for the publisher's payment SDK (com.norriria.gameworks). There is no store here: every
// purchase answers unpaid unless a test's own call sets purchases to succeed.
using System;

namespace com.norriria.gameworks
{
    public enum E_ITEMIAPType { coin_s, coin_m, coin_l, heart_s, heart_m, heart_l, ticket_s, ticket_m, ticket_l, stamp_s, stamp_m, stamp_l, stamp_xl, support_xs, support_s, support_m, support_l, support_xl }

    public class GProductPrice
    {
        public string Price;
        public string LocalizedPrice;
        public string CurrencyType;
    }

    public static class GameworkPaymentMgr
    {
        public static string GetCurrencyTag(string c) { return c == "USD" ? "$" : c == "JPY" ? "¥" : c; }
    }
}

/// <summary>The SDK's purchase entry, which the scripts name without its namespace.</summary>
public static class GameIAPManager
{
    static bool s_Paid;
    /// <summary>For tests only: whether the store takes the payment.</summary>
    public static void SetPaidForTest(bool paid) { s_Paid = paid; }

    public static void BuyItem(string id, Action<string> onSuccess, Action<string> onFail)
    {
        Console.WriteLine("[store] purchase of " + id + (s_Paid ? ": paid" : ": not paid"));
        if (s_Paid) onSuccess?.Invoke(id); else onFail?.Invoke("unpaid");
    }
}

