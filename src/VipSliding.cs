/*
 * Detects horizontal swipes from IMGUI mouse events and, on mouse up, sends SLIDING_LEFT,
 * SLIDING_RIGHT or both through UIManager. A drag counts only if it starts inside a central screen
 * box. The direction flags stay set across drag events until MouseUp clears them.
 */
using UnityEngine;

public class VipSliding : MonoBehaviour
{
    private Vector2 startPosition;
    private Vector2 dragPosition;
    private bool isLeft;
    private bool isRight;
    public void Update()
    {

    }

    public void isInpanel()
    {
        
    }

    public void OnGUI()
    {
        if(Event.current.type == EventType.MouseDown)
        {
            startPosition = Event.current.mousePosition;
        }
        if (Event.current.type == EventType.MouseDrag)
        {
            dragPosition = Event.current.mousePosition;
            // The box spans x from width/7 to 9/10 of the width and y from 2.5/8 to 3/4 of the
            // height; on a 1280-wide screen, x must be between 182 and 1152.
            if (startPosition.x < Screen.width / 7 || startPosition.x > Screen.width * 9 / 10 || startPosition.y < Screen.height * 2.5 / 8 || startPosition.y > Screen.height * 3 / 4)
            {
                return;
            }
            // Needs more than 5 pixels of horizontal movement from the start point.
            if (dragPosition.x < startPosition.x && Mathf.Abs(dragPosition.x - startPosition.x) > 5 )
            {
                isLeft = true;
            }
            if (dragPosition.x > startPosition.x && Mathf.Abs(dragPosition.x - startPosition.x) > 5)
            {
                isRight = true;
            }
            if (isLeft || isRight)
            {
                // Re-anchoring lets a later drag back the other way also set the opposite flag, so
                // one release can send both notifications.
                startPosition = dragPosition;
            }
        }
        if (Event.current.type == EventType.MouseUp)
        {
            if (isLeft)
            {
                UIManager.GetInstance().SendNotification("SLIDING_LEFT", null);
            }
            if (isRight)
            {
                UIManager.GetInstance().SendNotification("SLIDING_RIGHT", null);
            }
            isLeft = false;
            isRight = false;
        }
    }
}
