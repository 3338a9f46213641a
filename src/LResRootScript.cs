/*
 * Per-frame hook that drives LResources.Update and hosts the loader's coroutines.
 */
using UnityEngine;

public class LResRootScript : MonoBehaviour{
	private LResources m_Res;
	
	void Start(){
		m_Res = LResources.GetInstance();
	}

	void Update(){
		m_Res.Update();
	}
}
