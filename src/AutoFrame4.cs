/*
 * Builds a border from four corner sprites, each pivoted on the corner facing the centre and
 * offset past it by the padding, so neighbouring corners overlap.
 */
using UnityEngine;

public class AutoFrame4 : MonoBehaviour {
	public UISprite topLeftFrame;
	public UISprite topRightFrame;
	public UISprite bottomLeftFrame;
	public UISprite bottomRightFrame;

	public void SetSize(int width, int height, int paddingX, int paddingY)
	{
		if (null != topLeftFrame && null != topRightFrame &&
			null != bottomLeftFrame && null != bottomRightFrame)
		{
			// Each pivot is the corner nearest the centre, so setting width and height grows each
			// sprite outward into its own quadrant.
			topLeftFrame.pivot = UIWidget.Pivot.BottomRight;
			topRightFrame.pivot = UIWidget.Pivot.BottomLeft;
			bottomLeftFrame.pivot = UIWidget.Pivot.TopRight;
			bottomRightFrame.pivot = UIWidget.Pivot.TopLeft;
			topLeftFrame.transform.localPosition = new Vector3(paddingX, -paddingY, 0);
			topRightFrame.transform.localPosition = new Vector3(-paddingX, -paddingY, 0);
			bottomLeftFrame.transform.localPosition = new Vector3(paddingX, paddingY, 0);
			bottomRightFrame.transform.localPosition = new Vector3(-paddingX, paddingY, 0);
			// Width 200, height 100 and padding 10,5 give corners 110 by 55; the top-left one
			// covers x -100 to 10 and y -5 to 50.
			int halfWidth = width / 2;
			int halfHeight = height / 2;
			topLeftFrame.width = topRightFrame.width = halfWidth + paddingX;
			bottomLeftFrame.width = bottomRightFrame.width = halfWidth + paddingX;
			topLeftFrame.height = topRightFrame.height = halfHeight + paddingY;
			bottomLeftFrame.height = bottomRightFrame.height = halfHeight + paddingY;
		}
		else
		{
			Debug.LogWarning("AutoFrame4 game object=\"" + name + "\", topLeftFrame or topRightFrame or bottomLeftFrame or bottomRightFrame is null !");
		}
	}
}
