// Stand-in for the Spine runtime's AtlasPage, Skeleton and Event (headless): the game's own code names them only in the
// Spine interfaces that AnimationOrTween/Enums.cs declares (TextureLoader.Load, Timeline.Apply); nothing calls a member,
// so they carry no state. Nothing is drawn.
namespace Spine
{
    public class AtlasPage
    {
    }

    public class Skeleton
    {
    }

    public class Event
    {
    }
}
