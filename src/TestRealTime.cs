/*
 * Counts a timer down by one on each updateTipsUI call while zhujiemian.isPowerFull() is false,
 * showing minutes and seconds. Otherwise it shows a fixed message.
 */
using UnityEngine;

public class TestRealTime : MonoBehaviour
{
    public UILabel label;
    public MainActivityHandler zhujiemian;

    public int restartTime;
    private int curTime;
    void Start()
    {
        curTime = restartTime;
    }

    public void updateTipsUI()
    {
        if (!zhujiemian.isPowerFull())
        {
            curTime--;

            if (curTime <= 0)
            {
                // Wraps back to restartTime on reaching zero, so 0 is never shown.
                curTime = restartTime;
            }
            // For example, curTime 125 gives m 2 and s 5, shown as 2:5 without zero padding.
            int m = curTime / 60;
            int s = curTime % 60;
            label.text = "当前还剩:" + m.ToString() + ":" + s.ToString();
        }
        else
        {
            label.text = "体力已满！";
        }
    }
}
