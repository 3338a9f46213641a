/// <summary>
/// UI view whose InitUI clears IsDestroy and IsOpenTweener before base setup; it also keeps
/// rotation state such as elapsed time, counts, gap and direction.
/// </summary>
public class OpActivitiesManager : BaseUIView
{
    private double m_usedTime = 0;
    public bool m_isStart = false;
    private int m_rotateTimes = 0;
    private int m_upperTimes = 0;
    private double m_rotateGap = 0;
    private int m_rotateType = 0;//1-向上；-1-向下；

    public OpActivitiesManager()
    {
    }

    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        IsOpenTweener = false;
        base.InitUI(modelName);
    }
}
