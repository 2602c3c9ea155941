/*
 * Dictionary extensions that pick a random entry, key or value, remove a key while handing back
 * its old value, and run an action only when a key exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public static class DictionaryExt
{
    static Random m_random;
    /// <summary>
    /// Created on first use and reused, so rapid calls don't reseed.
    /// </summary>
    static Random random { get { return m_random ?? (m_random = new Random()); } }

    public static KeyValuePair<TKey, TValue> RandomAt<TKey, TValue>(this Dictionary<TKey, TValue> source)
    {
        if (source == null) throw new ArgumentNullException("source");
        // ElementAt walks the collection, so this is linear in Count; on an empty dictionary
        // Next(0, 0) gives 0 and ElementAt throws.
        return source.ElementAt(random.Next(0, source.Count));
    }

    public static TKey RandomAt<TKey, TValue>(this Dictionary<TKey, TValue>.KeyCollection source)
    {
        if (source == null) throw new ArgumentNullException("source");
        return source.ElementAt(random.Next(0, source.Count));
    }

    public static TValue RandomAt<TKey, TValue>(this Dictionary<TKey, TValue>.ValueCollection source)
    {
        if (source == null) throw new ArgumentNullException("source");
        return source.ElementAt(random.Next(0, source.Count));
    }

    public static bool Remove<TKey, TValue>(this Dictionary<TKey, TValue> self, TKey key, out TValue value)
    {
        // A missing key leaves value as default(TValue) and returns false.
        self.TryGetValue(key, out value);

        return self.Remove(key);
    }

    public static void SafeCall<TKey, TValue>(this Dictionary<TKey, TValue> self, TKey key, Action<TValue> act)
    {
        if (self.ContainsKey(key) == false) return;

        act(self[key]);
    }
}
