/*
 * Scrolls a UILabel left by change_distance each frame after SetValue. A Lua method is called once
 * the label has travelled its own printed width from start_label_x. last_finish_x is static, so
 * every instance shares it.
 */
using UnityEngine;

public class ScrollNotice : MonoBehaviour {
    public string notice;
    public float change_distance = 1f;

    public float width_of_scrollview;    
    public UILabel label;
    public BaseLua baseLua;

    public string callBack = "NotableFinish";
    private int if_start = 0;

    private float width_of_label;
    public float start_label_x;
    
    private bool if_finished = false;
    private static float last_finish_x = 0;

    public void SetValue(string noticeText, int total_nun)
    {
        notice = noticeText;
        label.text = notice;
        width_of_label = label.printedSize.x;
        Vector3 start_local = label.gameObject.transform.localPosition;
        
        // After a finished scroll the label restarts at start_label_x. Otherwise it keeps its
        // current x.
        if (if_finished)
        {
            last_finish_x = start_label_x;
            if_finished = false;
        }
        else
        {
            last_finish_x = start_local.x;
        }
        label.gameObject.transform.localPosition = new Vector3(last_finish_x, start_local.y, start_local.z); 

        if_start = 1;
    }

    public void WordMove()
    {
        Vector3 local = label.gameObject.transform.localPosition;
        float move_to = local.x - change_distance;
        // width_of_scrollview cancels out, so movement continues while start_label_x - move_to <=
        // width_of_label. With a start of 0, a width of 300 and a step of 1, the label stops at
        // -300, and the step to -301 triggers the callback, which if_finished limits to one call.
        if (start_label_x - move_to - width_of_scrollview <= width_of_label - width_of_scrollview)
        {
            label.gameObject.transform.localPosition = new Vector3(move_to, local.y, local.z);
            last_finish_x = move_to;
        }
        else
        { 
            //视为一次滚动结束
            if (baseLua != null && !if_finished)
            {
                baseLua.CallMethod(null, callBack);
                last_finish_x = label.gameObject.transform.localPosition.x;
                if_finished = true;
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        last_finish_x = start_label_x;
    }

    // Update is called once per frame
    void Update()
    {
        if (if_start == 1)
        {
            WordMove();
        }
    }

    public void stop_IfStart(int flag)
    {
        if_start = flag;
    }
}
