/*
 * A BaseUIView that keeps IsDestroy false through its base InitUI call. Its per-frame UpdateExcute
 * adds nothing to the base behaviour.
 */
using cambrian.ctr;
using cambrian.tools;
using UnityEngine;
using HS;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;
using Stage.MotionEditor;
using cambrian.audio;

public class ChartManager : BaseUIView
{
    public ChartManager()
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
