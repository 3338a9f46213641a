/*
 * Named preview_hunter for NAME and LUAName, with PreviewHunterModel.Instance assigned directly as
 * its model data.
 */
using cambrian.Net;

public class PreviewHunterMediator : BaseMediator
{
    public PreviewHunterMediator()
    {   
    }
	
    protected override void InitMediator()
    {
        NAME = "preview_hunter";
        LUAName = "preview_hunter";
        ModelData = PreviewHunterModel.Instance;
        base.InitMediator();
    } 
}
