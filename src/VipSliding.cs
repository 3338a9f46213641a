using UnityEngine;

public class VipSliding : MonoBehaviour
{
    private Vector2 firstState;
    private Vector2 secondState;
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
            firstState = Event.current.mousePosition;
        }
        if (Event.current.type == EventType.MouseDrag)
        {
            secondState = Event.current.mousePosition;
            if (firstState.x < Screen.width / 7 || firstState.x > Screen.width * 9 / 10 || firstState.y < Screen.height * 2.5 / 8 || firstState.y > Screen.height * 3 / 4)
            {
                return;
            }
            if (secondState.x < firstState.x && Mathf.Abs(secondState.x - firstState.x) > 5 )
            {
                isLeft = true;
            }
            if (secondState.x > firstState.x && Mathf.Abs(secondState.x - firstState.x) > 5)
            {
                isRight = true;
            }
            if (isLeft || isRight)
            {
                firstState = secondState;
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
