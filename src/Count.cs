/*
 * Static shortcuts to three counters, each a CountController on an object found by tag. Every get,
 * set or effect call searches the scene by tag again, so nothing is cached and the tagged object
 * must exist at the moment of the call.
 */
using UnityEngine;

public static class Count {

    public static int Coin
    {
        get { return GameObject.FindWithTag("CoinCounter").GetComponent<CountController>().Count; }
        set { GameObject.FindWithTag("CoinCounter").GetComponent<CountController>().Count = value; }
    }

    public static int Ticket
    {
        get { return GameObject.FindWithTag("TicketCounter").GetComponent<CountController>().Count; }
        set { GameObject.FindWithTag("TicketCounter").GetComponent<CountController>().Count = value; }
    }

    public static int Heart
    {
        get {
            return GameObject.FindWithTag("HeartCounter").GetComponent<CountController>().Count;
        }
        set {
            GameObject.FindWithTag("HeartCounter").GetComponent<CountController>().Count = value;
        }
    }

    /// <summary>
    /// Only positive amounts reach Drop: CoinFX(3) calls Drop(3), while CoinFX(0) or CoinFX(-2)
    /// does nothing. The same rule holds for TicketFX and HeartFX.
    /// </summary>
    public static void CoinFX(int i)
    {
        if (i > 0) { GameObject.FindWithTag("CoinCounter").GetComponent<CountController>().Drop(i); }
    }

    public static void TicketFX(int i)
    {
        if (i > 0){ GameObject.FindWithTag("TicketCounter").GetComponent<CountController>().Drop(i); }
    }

    public static void HeartFX(int i)
    {
        if (i > 0){ GameObject.FindWithTag("HeartCounter").GetComponent<CountController>().Drop(i); }
    }
}
