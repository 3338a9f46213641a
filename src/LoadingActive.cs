using UnityEngine;

public class LoadingActive : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
        //显示UI
        UIManager.GetInstance().SendNotification("loading", "SHOW_VIEW", null);
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
