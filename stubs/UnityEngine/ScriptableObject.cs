// Stand-in for the engine's ScriptableObject (headless): a data object that is not attached to a GameObject.
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
    }
}
