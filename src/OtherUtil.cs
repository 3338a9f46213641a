using UnityEngine;

/// <summary>
/// Small object helpers.
/// </summary>
public static class OtherUtil
{
    /// <summary>
    /// Puts the object and all its descendants on the layer.
    /// </summary>
    public static void ChangeLayer(Transform Target, int Layer)
    {
        if (Target == null)
        {
            return;
        }
        Target.gameObject.layer = Layer;
        for (int i = 0; i < Target.childCount; i++)
        {
            ChangeLayer(Target.GetChild(i), Layer);
        }
    }
}
