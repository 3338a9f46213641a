/*
 * Registers a mediator named "mindRank", with a Lua script of the same name, and passes the
 * MindRankModel singleton as its model data.
 */
using UnityEngine;

public class MindRankMediator : BaseMediator
{
    public MindRankMediator():base()
    {
    }
    protected override void InitMediator()
    {
        this.NAME = "mindRank";
        this.LUAName = "mindRank";

        this.ModelData = new object[] { MindRankModel.GetInstance() };
        base.InitMediator();
    }
    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }


}
