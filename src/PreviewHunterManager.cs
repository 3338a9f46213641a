/*
 * A BaseUIView that clears IsDestroy before handing modelName to the base InitUI, with no other
 * behaviour of its own.
 */
using cambrian.ctr;
using cambrian.tools;
using UnityEngine;
using HS;
using ICSharpCode.SharpZipLib.Zip;
using System.Xml.Serialization;
using System.Security;

public class PreviewHunterManager : BaseUIView
{
    public PreviewHunterManager()
    {
              
    }

    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        base.InitUI(modelName);
    }
}
