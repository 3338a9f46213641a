/*
 * Shows one line of tutorial dialogue in a prefab frame placed under UIRoot. The constructor loads
 * the frame, caches its label and its left and right bust and background sprites by child name,
 * and hides it. Show fills the text and makes visible only the side that the config selects. Hide
 * deactivates the frame. Destroy drops the references, so the next Show loads a new frame.
 */
using UnityEngine;

public class DialogueFrame {


	private GameObject m_Frame;
	private UILabel m_Content;
	private UISprite m_LeftBust;
	private UISprite m_RightBust;
	private UISprite m_LeftBg;
	private UISprite m_RightBg;

	public DialogueFrame(){
		init ();
	}

	/// <summary>
	/// Only the references are cleared and the GameObject itself is not destroyed; a later Show
	/// sees m_Frame as null and calls init again.
	/// </summary>
	public void Destroy(){
		m_Frame = null;
		m_Content = null;
		m_LeftBust = null;
		m_RightBust = null;
	}

	private void init(){
		m_Frame = GameTools.LoadUI ("DialogueFrame",false);

		m_Frame.transform.parent = GameObject.Find ("UIRoot").transform;
		m_Frame.transform.localScale = new Vector3 (1, 1, 1);
		m_Frame.transform.localPosition = new Vector3 (0, 0, 0);

		// Each child name must exist in the prefab, or FindChild returns null and GetComponent
		// throws.
		m_Content = m_Frame.transform.FindChild ("Content").GetComponent<UILabel>();
		m_LeftBust = m_Frame.transform.FindChild ("LeftBust").GetComponent<UISprite>();
		m_RightBust = m_Frame.transform.FindChild ("RightBust").GetComponent<UISprite>();
		m_LeftBg = m_Frame.transform.FindChild ("ContentBackgroundLeft").GetComponent<UISprite>();
		m_RightBg = m_Frame.transform.FindChild ("ContentBackgroundRight").GetComponent<UISprite>();

		m_Frame.SetActive (false);
	}
	
	public void Show(DialogueConfig config){
		if (m_Frame == null) {
			init();
		}
		m_Frame.transform.parent = GameObject.Find ("UIRoot").transform;
		m_Frame.transform.localScale = new Vector3 (1, 1, 1);
		m_Frame.transform.localPosition = new Vector3 (0, 0, 0);
		m_Frame.SetActive(true);
		m_Content.text = config.content;
		// With isRight true the right bust and right background show and the left pair is hidden;
		// with false it is the reverse, so exactly one side is visible.
		if(config.isRight){
			m_LeftBust.gameObject.SetActive(false);
			m_RightBust.gameObject.SetActive(true);
			m_LeftBg.gameObject.SetActive(false);
			m_RightBg.gameObject.SetActive(true);
			
			m_RightBust.spriteName = config.bust;
			// After spriteName changes, MakePixelPerfect resizes the sprite to its native size so
			// busts of different sizes are not stretched.
			m_RightBust.MakePixelPerfect();
		}else{
			m_RightBust.gameObject.SetActive(false);
			m_LeftBust.gameObject.SetActive(true);
			m_LeftBg.gameObject.SetActive(true);
			m_RightBg.gameObject.SetActive(false);
			
			m_LeftBust.spriteName = config.bust;
			m_LeftBust.MakePixelPerfect();
		}
	}
	
	public void Hide(){
		if (m_Frame != null) {
			m_Frame.SetActive (false);
		}
	}
}
