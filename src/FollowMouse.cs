/*
 * Each frame decides whether the pointer is being dragged. While it is, a UI effect is kept at the
 * matching world position; the effect is created on first use and hidden when dragging stops.
 */
using UnityEngine;

public class FollowMouse : MonoBehaviour
{
    GameObject FollowEffect = null;

    bool IsDown = false;

    Vector3 FirstPosition = Vector3.zero;
	
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        // On Android and iPhone, only a first touch in the Moved phase counts. Platforms not
        // listed below never turn HasMouse on.
        bool HasMouse = false;
        if ((Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer))
        {
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    HasMouse = true;
                }
            }
        }
        else if ((Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor
            || Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.WindowsPlayer))
        {
            // On desktop and editor platforms, pressing the left button records the start
            // position. Movement counts only while the button is held and the mouse has left that
            // spot; for example, pressed at (100,200), it counts after moving to (101,200).
            if (Input.GetMouseButtonDown(0))
            {
                IsDown = true;
                FirstPosition = Input.mousePosition;
            }

            if (Input.GetMouseButtonUp(0))
            {
                IsDown = false;
            }

            if (IsDown)
            {
                if (Input.mousePosition.x != FirstPosition.x || Input.mousePosition.y != FirstPosition.y || Input.mousePosition.z != FirstPosition.z)
                {
                    HasMouse = true;
                }
            }
        }

        if (HasMouse)
        {
            // Input.mousePosition is used on touch platforms as well, and GameTools converts it to
            // world space.
            Vector3 _Position = Input.mousePosition;
            Vector3 TargetPosition = GameTools.ScreenPositionToWorldPosition(_Position.x, _Position.y, _Position.z);
            if (FollowEffect == null)
            {
                // The effect is requested only while none exists. After that it is moved every
                // frame instead of being recreated.
                FollowEffect = EffectManager.GetInstance().PlayUIEffect(null, "3d_huaping_lz", -1, true, TargetPosition.x, TargetPosition.y, TargetPosition.z, true);
            }

            if (FollowEffect != null)
            {
                FollowEffect.SetActive(true);
                FollowEffect.transform.position = TargetPosition;
            }
        }
        else if(FollowEffect != null)
        {
            FollowEffect.SetActive(false);
        }
	}
}
