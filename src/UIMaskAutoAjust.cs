/*
 * Covers the screen area outside a 1280 by 720 design rectangle, scaled by
 * GlobalConfig.GameScaleFactor, with four border objects, and on two channels also paints a mask
 * texture with immediate-mode GUI. Start stores the component in the static Instance, loads the
 * texture and calls Refresh once. The static m_IsInit flag makes every later instance skip that
 * automatic Refresh, so after the first one, Refresh must be called explicitly. Refresh centres
 * each border on one screen edge and sizes it from the surplus pixels converted into 3D units.
 */
using UnityEngine;

public class UIMaskAutoAjust : MonoBehaviour
{
    public Transform m_Top;
    public Transform m_Left;
    public Transform m_Right;
    public Transform m_Bottom;
    public static UIMaskAutoAjust Instance;
    /// <summary>
    /// Static, so it is shared by all instances; the first Refresh sets it even when the borders
    /// are not assigned.
    /// </summary>
    private static bool m_IsInit = false;

    Texture BackTexture;

    /// <summary>
    /// The converted 3D sizes are divided by this before becoming local scale, and OffsetVal is
    /// then added to every scaled axis.
    /// </summary>
    private float PixelFactor = 10.0f;
    float OffsetVal = 0.001f;
    float InitAngle = 0.1f;

    void Start()
    {
        Instance = this;

        BackTexture = Resources.Load("ui_texture/MaskTexture") as Texture;

        if (!m_IsInit)
        {
            Refresh();
        }
    }

    public void Refresh()
    {
        m_IsInit = true;

        // Only m_Top is checked, so the other three borders must be assigned whenever m_Top is.
        if (m_Top == null)
        {
            return;
        }

        Vector3 pos1 = new Vector3(Screen.width / 2f, Screen.height, -5);
        Vector3 pos2 = new Vector3(0, Screen.height / 2f, -5);
        Vector3 pos3 = new Vector3(Screen.width / 2f, 0, -5);
        Vector3 pos4 = new Vector3(Screen.width, Screen.height / 2f, -5);

        // Surplus pixels beyond the design size, clamped to 0 rather than going negative; with a
        // scale factor of 1 on a 1920 by 1080 screen the surplus is 640 by 360.
        float deltaWidth = Screen.width - 1280f / GlobalConfig.GameScaleFactor;
        float deltaHeight = Screen.height - 720f / GlobalConfig.GameScaleFactor;
        if (deltaHeight < 0)
        {
            deltaHeight = 0;
        }
        if (deltaWidth < 0)
        {
            deltaWidth = 0;
        }

        float deltaWidth3d = GameTools.PixelConvertTo3DSize(deltaWidth);
        float deltaHeight3d = GameTools.PixelConvertTo3DSize(deltaHeight);
        float screenWidth3d = GameTools.PixelConvertTo3DSize(Screen.width);
        float screenHeight3d = GameTools.PixelConvertTo3DSize(Screen.height);

        m_Top.position = GameTools.ScreenPositionToWorldPosition(pos1.x, pos1.y, pos1.z);
        // Each border is centred on its screen edge, so only half of its extent lies on screen;
        // the Y scale stays a fixed 0.03 for every border.
        m_Top.localScale = new Vector3(screenWidth3d / PixelFactor + OffsetVal, 0.03f, deltaHeight3d / PixelFactor + OffsetVal);

        m_Left.position = GameTools.ScreenPositionToWorldPosition(pos2.x, pos2.y, pos2.z);
        m_Left.localScale = new Vector3(deltaWidth3d / PixelFactor + OffsetVal, 0.03f, screenHeight3d / PixelFactor + OffsetVal);

        m_Bottom.position = GameTools.ScreenPositionToWorldPosition(pos3.x, pos3.y, pos3.z);
        m_Bottom.localScale = new Vector3(screenWidth3d / PixelFactor + OffsetVal, 0.03f, deltaHeight3d / PixelFactor + OffsetVal);

        m_Right.position = GameTools.ScreenPositionToWorldPosition(pos4.x, pos4.y, pos4.z);
        m_Right.localScale = new Vector3(deltaWidth3d / PixelFactor + OffsetVal, 0.03f, screenHeight3d / PixelFactor + OffsetVal);
    }

    void OnGUI()
    {
        // Only these two channel ids draw the texture mask.
        if (ChannelConfig.CHANNEL_ID == 91005 || ChannelConfig.CHANNEL_ID == 90009)
        {
            if (BackTexture == null)
            {
                BackTexture = Resources.Load("ui_texture/MaskTexture") as Texture;
            }

            // The top strip is half the vertical surplus tall; with scale 1 and a 1080-pixel
            // screen that is 360 / 2 = 180 pixels.
            float deltaHeight = Screen.height - 720f / GlobalConfig.GameScaleFactor;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, (deltaHeight / 2)), BackTexture);
            // Rotating the GUI matrix 180 degrees around the centre of the bottom strip draws the
            // texture upside down there, mirroring the top strip; the -180 rotation afterwards
            // restores the matrix for any later GUI drawing.
            GUIUtility.RotateAroundPivot(180, new Vector2(Screen.width / 2, Screen.height - (deltaHeight / 4)));
            GUI.DrawTexture(new Rect(0, Screen.height - (deltaHeight / 2), Screen.width, (deltaHeight / 2)), BackTexture);
            GUIUtility.RotateAroundPivot(-180, new Vector2(Screen.width / 2, Screen.height - (deltaHeight / 4)));
        }
    }

    void OnDestroy()
    {
    }
}
