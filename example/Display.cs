using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>What the screen holds, printed as text: the start's "show" and "tree".</summary>
public static class Display
{
    /// <summary>Each active Text with its words, each Image or SpriteRenderer with its sprite's name.</summary>
    public static string Show(string path)
    {
        StringBuilder sb = new StringBuilder();
        foreach (GameObject root in Roots(path))
            Walk(root, FullPath(root), (go, p) =>
            {
                foreach (Text t in Components<Text>(go))
                    if (t.enabled && t.text.Length > 0) sb.AppendLine(p + ": \"" + t.text.Replace("\n", "\\n") + "\"");
                foreach (Image i in Components<Image>(go))
                    if (i.enabled && i.sprite != null) sb.AppendLine(p + ": [" + i.sprite.name + "]");
                foreach (SpriteRenderer r in Components<SpriteRenderer>(go))
                    if (r.enabled && r.sprite != null) sb.AppendLine(p + ": [" + r.sprite.name + "]");
            });
        return sb.ToString();
    }

    /// <summary>The active objects under path, one a line, indented by depth.</summary>
    public static string Tree(string path)
    {
        StringBuilder sb = new StringBuilder();
        foreach (GameObject root in Roots(path))
            Walk(root, root.name, (go, p) => sb.AppendLine(new string(' ', 2 * (p.Split('/').Length - 1)) + go.name));
        return sb.ToString();
    }

    static string FullPath(GameObject go)
    {
        return go.transform.parent == null ? go.name : FullPath(go.transform.parent.gameObject) + "/" + go.name;
    }
    static IEnumerable<GameObject> Roots(string path)
    {
        if (!string.IsNullOrEmpty(path))
        {
            GameObject go = GameObject.Find(path);
            // A path that finds nothing yields no roots, so the output is empty rather than an
            // error.
            if (go != null) yield return go;
            yield break;
        }
        foreach (GameObject go in Engine.RootObjects()) if (go.activeInHierarchy) yield return go;
    }
    static void Walk(GameObject go, string path, System.Action<GameObject, string> visit)
    {
        visit(go, path);
        foreach (Transform child in go.transform)
            if (child.gameObject.activeSelf) Walk(child.gameObject, path + "/" + child.name, visit);
    }
    /// <summary>
    /// Yields at most one component, the first one GetComponent finds, so a second Text or Image on
    /// the same object is never listed.
    /// </summary>
    static IEnumerable<T> Components<T>(GameObject go) where T : Component
    {
        T c = go.GetComponent<T>();
        if (c != null) yield return c;
    }
}
