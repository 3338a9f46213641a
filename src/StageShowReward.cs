using UnityEngine;



public class StageShowReward : MonoBehaviour 
{


	public StageShowReward()
	{
		
	}



	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{	
				
	}
}
