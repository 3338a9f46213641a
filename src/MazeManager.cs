/*
 * A UI view that collects buff game objects passed to it and destroys them all in one call.
 */
using UnityEngine;
using System.Collections.Generic;

public class MazeManager : BaseUIView
{
	private List<GameObject> buffGoList = new List<GameObject>();
	
	public MazeManager ()
	{
	}
	
	public override void InitUI (string modelName)
	{
		this.IsDestroy = false;
		base.InitUI (modelName);
	}
	
	protected override void UpdateExcute()
	{
		base.UpdateExcute();
	}
	
	public void AddBuffGo(object obj)
	{
		if(obj == null)
		{	
			return;
		}
		GameObject obj_buff = (GameObject)obj;
		buffGoList.Add(obj_buff);
	}
	
	public void DestroyBuffGo()
	{
		foreach(GameObject obj in buffGoList)
		{
			GameObject.Destroy(obj);
		}
		// Clearing after the loop drops references to destroyed objects, so a later call does not
		// destroy them again.
		buffGoList.Clear();
	}
}
