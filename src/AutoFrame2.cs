/*
 * Builds a border from two mirrored halves that meet at the centre and each overlap it by padding.
 */
using UnityEngine;

public class AutoFrame2 : MonoBehaviour {
	public UISprite leftFrame;
	public UISprite rightFrame;

	public void SetSize(int width, int height, int padding)
	{
		if (null != leftFrame && null != rightFrame)
		{
			leftFrame.pivot = UIWidget.Pivot.Right;
			rightFrame.pivot = UIWidget.Pivot.Left;
			leftFrame.transform.localPosition = new Vector3(padding, 0, 0);
			rightFrame.transform.localPosition = new Vector3(-padding, 0, 0);
			// With width 200 and padding 10 each half is 110 wide, covering -100 to 10 and -10 to
			// 100; an odd width loses one unit to integer division.
			int halfWidth = width / 2;
			leftFrame.width = rightFrame.width = halfWidth + padding;
			leftFrame.height = rightFrame.height = height;
		}
		else
		{
			Debug.LogWarning("AutoFrame2 game object=\"" + name + "\", leftFrame or rightFrame is null !");
		}
	}
}
