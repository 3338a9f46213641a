/*
 * A BaseUIView that sets IsDestroy to false, so the flag is in place when the base InitUI runs.
 */
using cambrian.ctr;
using cambrian.tools;
using UnityEngine;
using HS;
using ICSharpCode.SharpZipLib.Zip;
using System.Xml.Serialization;
using System.Security;

public class DrawCardManager : BaseUIView
{
    public DrawCardManager()
    {
              
    }

	public override void InitUI(string modelName)
    {
        IsDestroy = false;
        base.InitUI(modelName);
    }
}
