/*
 * Holds two camera references. At Start it publishes itself as the static Instance and looks up a
 * component named HeightDepthOfField on MainCamera, which therefore must be assigned by then.
 */
using UnityEngine;

public class CameraBlurManager : MonoBehaviour
{
    public Camera MainCamera;
    public Camera SubCamera;
    public static CameraBlurManager Instance; 

    private float CurBlur = 0;
    public float TargetBlur = 0;

    Component BlurComponent;
	void Start () 
    {
        Instance = this;
        BlurComponent = MainCamera.GetComponent("HeightDepthOfField");
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void PlayTarget(GameObject Target)
    {
    }
}
