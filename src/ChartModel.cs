/*
 * A lazy singleton: on the first call, GetInstance creates the single ChartModel and runs InitData
 * on it. Later calls return the same object, and InitData currently does nothing.
 */
using cambrian.ctr;
using cambrian.tools;
using UnityEngine;
using HS;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;
using Stage.MotionEditor;
using cambrian.audio;

public class ChartModel 
{

	public ChartModel()
	{
		
	}
	
	 private static ChartModel mInstance =null;
	 
	public static ChartModel GetInstance()
	{
		if(mInstance==null)
		{
			mInstance=new ChartModel();
			mInstance.InitData();
		}
		return mInstance;
	}
	
	public void InitData()
	{
		
	}

}
