/*
 * Lazily created singleton that drives the battle cameras and a mask renderer. Init must run first
 * because it stores the cameras and the mask's material. Units move to SubLayer only while the
 * gate opened by ChangeMainCameraCoverColor is on. Each moved transform is recorded so
 * SetSub2Default can return it to Default. UpdateX must be called every frame, since it moves the
 * forward zoom and the mask color fade along.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 镜头移动管理
/// </summary>
public class BattleCameraManager
{
    private static BattleCameraManager m_Instance;
    /// <summary>
    /// Never assigned in this class, so it stays 0, which is Unity's Default layer index, unless
    /// set elsewhere.
    /// </summary>
    public static int Default;
    public static int SubLayer = 9;
    private Camera m_MainCamera;
    private Camera m_SubCamera;
    /// <summary>
    /// Transforms moved to SubLayer, kept so SetSub2Default can restore them. The list can hold
    /// duplicates.
    /// </summary>
    private List<Transform> m_SubLayerGos;
    private bool m_CanChange2SubLayer;
    private Transform m_Mask;
    private Material m_MaskMaterial;
    private bool m_StartScale;
    private Vector3 m_StartPos;

    private bool m_ChangeCoverColor;
    private Action m_ChangeCoverColorComplete;
    private Color m_CurColor;
    private Color m_TargetColor;
    private float m_Duration;
    private float m_PassTime;

    private BattleCameraManager()
    {

    }

    /// <summary>
    /// Requires Init to have run, because it clears m_SubLayerGos.
    /// </summary>
    public void Destroy()
    {
        m_Instance = null;
        m_MainCamera = null;
        m_SubCamera = null;
        m_SubLayerGos.Clear();
        m_SubLayerGos = null;
        m_Mask = null;
        m_MaskMaterial = null;
        m_ChangeCoverColorComplete = null;
    }

    public static BattleCameraManager GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new BattleCameraManager();
        }

        return m_Instance;
    }

    public void Init(Camera mainCamera, Camera subCamera, Transform mask)
    {
        m_MainCamera = mainCamera;
        m_SubCamera = subCamera;
        m_SubLayerGos = new List<Transform>();
        m_Mask = mask;
        // Renderer.material returns an instance for this renderer, so color changes affect only
        // this mask.
        m_MaskMaterial = m_Mask.GetComponent<Renderer>().material;

        float t_ScreenAspect = (float)Screen.width / (float)Screen.height;

        // Only screens wider than about 2:1, such as 2160x1080 (2.0), get a full-screen viewport.
        // Other aspects keep the rect they already have.
        if (t_ScreenAspect > 1.99)
        {
            m_MainCamera.rect = new Rect(0, 0, 1, 1);
        }
    }

    public void OpenSubCamera()
    {
        m_SubCamera.gameObject.SetActive(true);
    }

    public void CloseSubCamera()
    {
        m_SubCamera.gameObject.SetActive(false);
    }

    public void ChangeLayer(List<Unit> roles, int layer)
    {
        // Any layer other than Default or SubLayer is ignored.
        if (layer == Default)
        {
            Change2DefaultLayer(roles);
        }
        else if (layer == SubLayer)
        {
            Change2SubLayer(roles);
        }
    }

    public void ChangeLayer(Transform t, int layer)
    {
        if (layer == Default)
        {
            Change2DefaultLayer(t);
        }
        else if (layer == SubLayer)
        {
            Change2SubLayer(t);
        }
    }

    public void Change2DefaultLayer(List<Unit> units)
    {
        foreach (Unit role in units)
        {
            Change2DefaultLayer(role.transform);
        }
    }

    public void Change2SubLayer(List<Unit> roles)
    {
        foreach (Unit role in roles)
        {
            Change2SubLayer(role.transform);
        }
    }

    public void Change2DefaultLayer(Transform t)
    {
        OtherUtil.ChangeLayer(t, Default);
    }

    public void Change2SubLayer(Transform t)
    {
        // Ignored until ChangeMainCameraCoverColor opens the gate. After SetSub2Default closes it,
        // calls are ignored again.
        if (m_CanChange2SubLayer)
        {
            m_SubLayerGos.Add (t);
            OtherUtil.ChangeLayer(t, SubLayer);
        }
    }

    public void SetSub2Default()
    {
        m_CanChange2SubLayer = false;

        foreach (Transform t in m_SubLayerGos)
        {
            OtherUtil.ChangeLayer(t, Default);
        }

        m_SubLayerGos.Clear ();
    }

    public void UpdateX()
    {
        // 放大
        if (m_StartScale)
        {
            // Moves forward 8 units per second and stops once 16 units from the start, which takes
            // about 2 seconds.
            m_MainCamera.transform.Translate(Vector3.forward * Time.deltaTime * 8f);

            if (Vector3.Distance(m_StartPos, m_MainCamera.transform.position) >= 16)
            {
                m_StartScale = false;
            }
        }

        if (m_ChangeCoverColor)
        {
            // The ratio is taken before deltaTime is added, so the first frame shows the start
            // color. Color.Lerp clamps to the target, and the callback runs on the frame the ratio
            // reaches 1.
            float radio = m_PassTime / m_Duration;
            m_MaskMaterial.SetColor("_color", Color.Lerp(m_CurColor, m_TargetColor, radio));
            m_PassTime += Time.deltaTime;

            if (radio >= 1)
            {
                if (m_ChangeCoverColorComplete != null)
                {
                    m_ChangeCoverColorComplete();
                }
                m_ChangeCoverColor = false;
            }
        }
    }

    public void ChangeMainCameraCoverColor(Color color, float duration, Action onComplete = null)
    {
        m_ChangeCoverColorComplete = onComplete;
        // Also opens the gate for Change2SubLayer.
        m_CanChange2SubLayer = true;
        m_ChangeCoverColor = true;
        m_CurColor = m_MaskMaterial.GetColor("_color");
        m_TargetColor = color;
        m_Duration = duration;
        m_PassTime = 0;
    }

    public void SetMainCameraCullingMask2Nothing()
    {
        // A mask of 0 culls every layer.
        m_MainCamera.cullingMask = 0;
    }

    public void SetMainCameraCullingMask(params int[] layers)
    {
        m_MainCamera.cullingMask = OnlyIncluding(layers);
    }

    public int OnlyIncluding(params int[] layers)
    {
        return MakeMask(layers);
    }

    public int EverythingBut(params int[] layers)
    {
        return ~MakeMask(layers);
    }

    public int MakeMask(params int[] layers)
    {
        int mask = 0;

        foreach (int i in layers)
        {
            // i & 0x1f keeps the shift within 0 to 31. Layers 0 and 9 give 1 | 512 = 513, and
            // EverythingBut returns ~513.
            mask |= (1 << (i & 0x1f));
        }

        return mask;
    }

    public void StartScale()
    {
        m_StartScale = true;
        m_StartPos = m_MainCamera.transform.position;
    }
}
