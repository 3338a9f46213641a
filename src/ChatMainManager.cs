/*
 * A BaseUIView that clears IsDestroy before the base InitUI. OnSubmit forwards to the Lua function
 * chatMain_OnSubmit with two null arguments, and UpdateExcute only calls the base.
 */
using cambrian.ctr;
using cambrian.tools;
using UnityEngine;
using HS;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;
using Stage.MotionEditor;
using cambrian.audio;

public class ChatMainManager : BaseUIView
{
    public ChatMainManager()
    {
              
    }

    public override void InitUI(string modelName)
    {
        IsDestroy=false;
        base.InitUI(modelName);
    }

    protected override void UpdateExcute()
    {
        base.UpdateExcute();
    }

    public void OnSubmit()
    {
        CallLuaFunction ("chatMain_OnSubmit", null, null);
    }
    
}
