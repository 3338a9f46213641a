/*
 * A BaseUIView that sets IsDestroy and IsNeedTopCheck to false and IsDepthSort to true, all before
 * the base InitUI runs. Its UpdateExcute only calls the base.
 */
using cambrian.ctr;
using cambrian.tools;
using UnityEngine;
using HS;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;
using Stage.MotionEditor;
using cambrian.audio;

public class ChatShowManager : BaseUIView
{
    public ChatShowManager()
    {
              
    }

    public override void InitUI(string modelName)
    {
        IsDestroy=false;
        IsNeedTopCheck = false;
        IsDepthSort = true;
        base.InitUI(modelName);
    }

    protected override void UpdateExcute()
    {
        base.UpdateExcute();
    }
    
}
