// Stand-in for NGUI's NGUITools: helper functions on game objects.
using UnityEngine;

public static class NGUITools
{
    // The component of type T on go, added if it has none.
    public static T AddMissingComponent<T>(this GameObject go) where T : Component
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
        {
            comp = go.AddComponent<T>();
        }
        return comp;
    }
}
