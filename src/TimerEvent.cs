/// <summary>
/// A task for TimerMgr: CallbackEvent runs when its timer fires.
/// </summary>
public class TimerEvent
{
    public delegate void TimerCallBack();

    public TimerCallBack CallbackEvent;

    public virtual void Excute()
    {
        if (CallbackEvent != null)
        {
            CallbackEvent();
        }
    }
}
