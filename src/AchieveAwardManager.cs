/*
 * View whose per-frame update does nothing beyond calling the base.
 */
using UnityEngine;

public class AchieveAwardManager : BaseUIView
{
	public AchieveAwardManager ()
	{
	
	}
	
	protected override void UpdateExcute ()
	{
		base.UpdateExcute ();
	}
}
