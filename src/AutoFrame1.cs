/*
 * Sets one frame sprite to the given width and height, or logs a warning when no sprite is
 * assigned.
 */
using UnityEngine;

public class AutoFrame1 : MonoBehaviour {
	public UISprite frame;

    public void SetSize(int width, int height)
    {
        if (null != frame)
        {
            frame.width = width;
            frame.height = height;
        }
        else
        {
            Debug.LogWarning("AutoFrame1 game object=\"" + name + "\", frame is null !");
        }
    }
}
