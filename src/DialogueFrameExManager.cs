/*
 * A BaseUIView that turns off IsDestroy, IsDepthSort and IsOpenTweener before the base InitUI
 * runs. Its UpdateExcute only calls the base each frame.
 */
using cambrian.ctr;
using cambrian.tools;
using UnityEngine;
using HS;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;
using Stage.MotionEditor;
using cambrian.audio;

public class DialogueFrameExManager : BaseUIView
{
    public DialogueFrameExManager()
    {
              
    }

    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        IsDepthSort = false;
        IsOpenTweener = false;
        base.InitUI(modelName);
    }

    protected override void UpdateExcute()
    {
        base.UpdateExcute();
    }

}
