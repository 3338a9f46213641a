/*
 * Turns screen touches (first touch, else the left mouse button) into UI messages, once per frame from
 * GameApp.Update: a press broadcasts UIManager.CLICK_SCREEN with a ScreenEvent "SCREEN_CLICK" (which also
 * closes the alerts that wait for a screen click), a release that moved further than SLIDE_DISTANCE pixels
 * from its press broadcasts UIManager.SLIDER_SCREEN with a ScreenEvent "SCREEN_SLIDER".
 */
using UnityEngine;

public static class ScreenEventManager
{
    public const string SCREEN_CLICK = "SCREEN_CLICK";
    public const string SCREEN_SLIDER = "SCREEN_SLIDER";
    public const float SLIDE_DISTANCE = 20f;

    private static Vector3 m_PressPosition;
    private static bool m_IsPressed;

    public static void Update()
    {
        bool Down;
        bool Up;
        Vector3 Position;
        if (Input.touchCount > 0)
        {
            Touch First = Input.GetTouch(0);
            Down = First.phase == TouchPhase.Began;
            Up = First.phase == TouchPhase.Ended || First.phase == TouchPhase.Canceled;
            Position = new Vector3(First.position.x, First.position.y, 0f);
        }
        else
        {
            Down = Input.GetMouseButtonDown(0);
            Up = Input.GetMouseButtonUp(0);
            Position = Input.mousePosition;
        }

        if (Down)
        {
            m_IsPressed = true;
            m_PressPosition = Position;
            UIManager.GetInstance().SendNotification(UIManager.CLICK_SCREEN, new ScreenEvent(SCREEN_CLICK, Position, Vector3.zero));
        }
        if (Up && m_IsPressed)
        {
            m_IsPressed = false;
            Vector3 Delta = Position - m_PressPosition;
            if (Delta.magnitude > SLIDE_DISTANCE)
            {
                UIManager.GetInstance().SendNotification(UIManager.SLIDER_SCREEN, new ScreenEvent(SCREEN_SLIDER, Position, Delta));
            }
        }
    }
}
