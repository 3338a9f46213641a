/*
 * One speed segment of an animation clip (AnimationData.SpeedDatas, played by UnitAnimationComponent): from
 * StartTime (clip time) the clip runs at Speed, changed by Accelerate every physics step, until clip time EndTime.
 * Speed 0 with Accelerate 0 holds the clip for EndTime seconds instead.
 */
public class SpeedData
{
    public float StartTime;
    public float Speed;
    public float Accelerate;
    public float EndTime;

    public SpeedData(float startTime, float speed, float accelerate, float endTime)
    {
        StartTime = startTime;
        Speed = speed;
        Accelerate = accelerate;
        EndTime = endTime;
    }
}
