/*
 * Fills three NGUI labels with the caller's text, keeps the caller's action and shows the object;
 * OnClick later runs that action, and Hide deactivates the object without clearing it.
 */
using System;
using UnityEngine;

public class TipsDialog : MonoBehaviour
{
	public UILabel m_Title;
	public UILabel m_Content;
	public UILabel m_ButtonTitle;

	private Action m_OnClickHandler;

	public void Show(string title, string tipsContent, string buttonTitle, Action callback)
	{
		if (m_Title != null)
		{
			m_Title.text = title;
		}
		else
		{
			Debug.LogError("Title is NULL");
		}

		if (m_Content != null)
		{
			m_Content.text = tipsContent;
		}
		else
		{
			Debug.LogError("Content is NULL");
		}

		if (m_ButtonTitle != null)
		{
			m_ButtonTitle.text = buttonTitle;
		}
		else
		{
			Debug.LogError("ButtonTitle is NULL");
		}

		// Replaces any earlier action, so only the latest Show call's callback runs, and a null
		// callback makes OnClick do nothing.
		m_OnClickHandler = callback;

		this.gameObject.SetActive(true);
	}

	public void Hide()
	{
		this.gameObject.SetActive(false);
	}

	public void OnClick()
	{
		if (m_OnClickHandler != null)
		{
			m_OnClickHandler();
		}
	}
}
