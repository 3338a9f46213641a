/// <summary>
/// Holds no state; Instance lazily creates one shared object on first read and returns it on every
/// later read.
/// </summary>
public class HunterExploreRoleDataModel
{
    private static HunterExploreRoleDataModel _Instance;

    public HunterExploreRoleDataModel ()
    {
    }

    public static HunterExploreRoleDataModel Instance{
        get {
            if (_Instance == null)
                _Instance = new HunterExploreRoleDataModel ();
            return _Instance;
        }
    }
}
