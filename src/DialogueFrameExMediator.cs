/*
 * Named dialogueFrameEx for both NAME and LUAName, with DialogueFrameExModel.GetInstance as its
 * only model data. Registration adds nothing beyond the base.
 */
using cambrian.Net;

public class DialogueFrameExMediator : BaseMediator
{
    public DialogueFrameExMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = "dialogueFrameEx";
        LUAName = "dialogueFrameEx";
        ModelData = new object[]{DialogueFrameExModel.GetInstance()};
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
