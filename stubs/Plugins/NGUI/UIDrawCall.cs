// Stand-in for NGUI's UIDrawCall: the batch a panel draws its widgets in. Headless: one per panel,
// nothing is drawn; it carries the clipping modes and the render queue its panel was given.
public class UIDrawCall
{
    public enum Clipping
    {
        None = 0,
        SoftClip = 3,
    }

    public readonly UIPanel panel;

    public UIDrawCall(UIPanel panel)
    {
        this.panel = panel;
    }

    public int renderQueue
    {
        get { return panel.renderQueue; }
    }
}
