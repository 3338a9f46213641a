// Stand-in for NGUI's SpringPanel: eases a (scroll) panel's local position to a target, a step each
// frame whose size grows with `strength`, and calls onFinished on arrival.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    void Update()
    {
        Transform t = transform;
        Vector3 before = t.localPosition;
        float step = 1f - Mathf.Exp(-strength * RealTime.deltaTime);
        Vector3 after = before + (target - before) * step;
        bool arrived = (target - after).sqrMagnitude < 0.01f;
        if (arrived)
        {
            after = target;
        }
        UIScrollView.MovePanel(gameObject, after - before);
        if (arrived)
        {
            enabled = false;
            if (onFinished != null)
            {
                onFinished();
            }
        }
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null)
        {
            sp = go.AddComponent<SpringPanel>();
        }
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}
