/*
 * String names of attachment anchors, each equal to its constant name: body points on a character
 * model, free custom mount points, and fixed screen positions.
 */
using UnityEngine;

/// <summary>
/// Model上的锚点名称
/// </summary>
public class ModelAnchorName 
{
	public const string BODY_HEAD = "BODY_HEAD";
	public const string BODY_LEFT_HAND = "BODY_LEFT_HAND";
	public const string BODY_RIGHT_HAND = "BODY_RIGHT_HAND";
    public const string BODY_CENTER = "BODY_CENTER";
    public const string BODY_LEFT_FOOT = "BODY_LEFT_FOOT";
    public const string BODY_RIGHT_FOOT = "BODY_RIGHT_FOOT";

    public const string BODY_LEFT_LEG = "BODY_LEFT_LEG";
    public const string BODY_RIGHT_LEG = "BODY_RIGHT_LEG";

    // 自定义锚点挂节点
    public const string BODY_FREE_BOTTOM = "BODY_FREE_BOTTOM";
    public const string BODY_FREE_CENTER = "BODY_FREE_CENTER";
    public const string BODY_FREE_TOP = "BODY_FREE_TOP";
    /// <summary>
    /// The only free anchor whose name adds BIND; the other three are BOTTOM, CENTER and TOP.
    /// </summary>
    public const string BODY_FREE_BIND_BOTTOM = "BODY_FREE_BIND_BOTTOM";

    public const string SCREEN_CENTER = "SCREEN_CENTER";                // 屏幕中心
    public const string SCREEN_CENTER_TOP = "SCREEN_CENTER_TOP";        // 屏幕中心靠上
    public const string SCREEN_CENTER_BOTTOM = "SCREEN_CENTER_BOTTOM";  // 屏幕中心靠下

    /// <summary>
    /// Left and right screen anchors have no top or bottom variants, unlike the centre ones.
    /// </summary>
    public const string SCREEN_LEFT = "SCREEN_LEFT";                    // 屏幕左边
    public const string SCREEN_RIGHT = "SCREEN_RIGHT";                  // 屏幕右边
}
