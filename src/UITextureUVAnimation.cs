/*
 * Scrolls a UITexture by shifting the origin of its full-size UV rectangle each frame at the set
 * rates, starting from the initial offsets.
 */
using UnityEngine;

public class UITextureUVAnimation : MonoBehaviour {
	public float m_InitX;
	public float m_InitY;
	public float m_XRate;
	public float m_YRate;
	private UITexture m_Texture;
	private float m_X;
	private float m_Y;
	// Use this for initialization
	void Start () {
		m_Texture = GetComponent<UITexture> ();
		m_X = m_InitX;
		m_Y = m_InitY;
		m_Texture.uvRect = new Rect (m_X, m_Y, 1, 1);
	}
	
	// Update is called once per frame
	void Update () {
		m_X += m_XRate * Time.deltaTime;
		m_Y += m_YRate * Time.deltaTime;
		// Offsets beyond 1 or -1 snap back to 0; at a rate of 0.5 this happens about every two
		// seconds.
		if (m_X > 1 || m_X < -1f) {
			m_X = 0;		
		}
		if (m_Y > 1 || m_Y < -1f) {
			m_Y = 0;		
		}
		m_Texture.uvRect = new Rect (m_X, m_Y, 1, 1);
	}
}
