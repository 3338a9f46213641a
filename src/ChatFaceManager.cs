/*
 * A BaseUIView that sets IsDestroy to false before the base InitUI. Its UpdateExcute only defers
 * to the base class each frame.
 */
using cambrian.ctr;
using cambrian.tools;
using UnityEngine;
using HS;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;
using Stage.MotionEditor;
using cambrian.audio;

public class ChatFaceManager : BaseUIView
{
    public ChatFaceManager()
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
    
}
