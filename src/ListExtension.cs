using System.Collections.Generic;

public static class ListExtension
{
    /// <summary>
    /// One element picked at random; the list is left as it was. An empty list throws.
    /// </summary>
    public static T LE_GetAtRandom<T>(this List<T> self)
    {
        return self[UnityEngine.Random.Range(0, self.Count)];
    }

    /// <summary>
    /// One element picked at random and taken out of the list, so repeated calls never repeat an element.
    /// </summary>
    public static T LE_GetAndRemoveAtRandom<T>(this List<T> self)
    {
        int index = UnityEngine.Random.Range(0, self.Count);
        T item = self[index];
        self.RemoveAt(index);
        return item;
    }
}
