/*
 * Keeps one shared overlay that, after Play, fades its material colour from 60% black to clear
 * over m_Duration seconds and stretches sideways on screens wider than about 2:1.
 */
using UnityEngine;

public class UIViewEffect : MonoBehaviour {
	public static UIViewEffect Instance;
	
	public float m_Duration = 0.5f;
	
	private float m_PassTime;
	private bool m_StartFade;
	
	private Color m_CurColor = new Color(0,0,0,0.6f);
	private Color m_TargetColor = new Color(0,0,0,0);
	private Material m_Mat;
	
	void Start () {
		if(Instance == null){
			Instance = this;
		}else{
			DestroyImmediate(gameObject);
		}
	}	
	
	void Awake()
	{
		m_Mat = renderer.material;
		
		float screenAspect = (float)Screen.width / (float)Screen.height;
        if (screenAspect > 1.99)
        {
            // At 2400x1080, the 16:9 width is 1920, leaving 480/2400 = 0.2 spare, so the scale is
            // 1.23.
            float scale = (Screen.width  - 1280.0f * Screen.height / 720) / Screen.width + 1.03f;
            transform.localScale =  new Vector3(transform.localScale.x * scale, transform.localScale.y, transform.localScale.z);
        }
	}
	
	public void Play()
	{
		m_StartFade = true;
		m_PassTime =0f;
	}
	
	
	void Update () {
		if(m_StartFade){
			float lerp = m_PassTime / m_Duration;
			m_Mat.SetColor ("_color", Color.Lerp (m_CurColor, m_TargetColor, lerp));
			
			m_PassTime += Time.deltaTime;
			// Lerp is read before the time advances, so the final frame draws the fully clear
			// colour.
			if(lerp >=1f){
				m_StartFade = false;
			}
		}
	}
}
