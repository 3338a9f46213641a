using UnityEngine;

/// <summary>
/// Holder of the tween completion/update callback type: called with the tweened GameObject.
/// </summary>
public class TweenerCallBack
{
    public delegate void TweenCallBack(GameObject Go);
}
