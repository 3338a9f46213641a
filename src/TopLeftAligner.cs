/*
 * Inspector context-menu helper that sets the root UIWidget's pivot to top-left. It shifts each
 * child whose parent has the root's name by half the widget size in the root's local space, and
 * logs positions before and after each move.
 */
using UnityEngine;

public class TopLeftAligner : MonoBehaviour {
    public Transform root;

    [ContextMenu("apply")]
    void apply()
    {
        UIWidget root_UIWidget = root.GetComponent<UIWidget>();
        if (root_UIWidget == null)
        {
            Debug.Log("can't find component 'UIWidget'.");
            return;
        }

        Debug.Log("UIWidget.width=" + root_UIWidget.width);
        Debug.Log("UIWidget.height=" + root_UIWidget.height);

        root_UIWidget.pivot = UIWidget.Pivot.TopLeft;

        // Half the widget size: for example, a 200 by 100 widget moves children by +100 in x and
        // -50 in y.
        float offset_x = 0.5f * root_UIWidget.width;
        float offset_y = 0.5f * root_UIWidget.height;

        // GetComponentsInChildren returns the root and all its descendants, so the loop below
        // filters them.
        Transform[] trans_arr = root.GetComponentsInChildren<Transform>();
        int length = trans_arr.Length;

        string root_child_str = "root_Transform(" + root.name + ")->child_Transform(";
        for (int i = 0; i < length; i++)
        {
            Transform trans = trans_arr[i];

            // Matching is by parent name, not by reference.
            if (trans.parent.name != root.name)
                continue;

            Vector3 old_worldPos = trans.position;
            Vector3 old_localPos = root.InverseTransformPoint(trans.position);
            // Local z is set to 0, so any child depth relative to the root is dropped.
            Vector3 new_localPos = new Vector3(old_localPos.x+offset_x, old_localPos.y-offset_y, 0f);
            // Converts back to world space, so the shift follows the root's local axes and scale.
            trans.position = root.TransformPoint(new_localPos);

            Debug.Log(root_child_str + trans.name);
            Debug.Log("world position[before transform]:"+ old_worldPos);
            Debug.Log("local position[before transform] relative to the root:" + old_localPos);
            Debug.Log("world position[after transform]:"+trans.position);
            Debug.Log("local position[after transform] relative to the root:" + new_localPos);
        }
    }
}
