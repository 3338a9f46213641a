/// <summary>
/// UI layer a panel is created in (CPanel.createPanel's group argument); panels are all placed under the UI root.
/// </summary>
public enum LAYER_TYPE
{
    NONE = 0,
}
