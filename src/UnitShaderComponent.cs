/*
 * Drives a unit's material colour effects from Update. Three effects are possible: a timed hit
 * colour, a ping-pong gradient between two colours, and an alpha fade with a completion callback.
 * Each start method first calls StopAll, so only one effect runs at a time. m_IsPause doubles as
 * the idle flag: StopAll sets it, and starting an effect clears it.
 */
using System;
using UnityEngine;

public class UnitShaderComponent : MonoBehaviour
{
	/// <summary>
	/// Init sets this and StopAll sets it again after each effect ends, so Update does nothing
	/// until an effect starts.
	/// </summary>
	public bool m_IsPause;

	private Unit m_Self;

	private UnityEngine.Material m_Material;

	private UnityEngine.Color m_DefaultColor;

	/// <summary>
	/// The hit colour that RecoverDefaultColor puts back; Init sets it from the default colour.
	/// </summary>
	private UnityEngine.Color m_BodyColor;

	private bool m_ChangeColor;

	private float m_ColorPassTime;

	private float m_ColorLifeTime;

	private bool m_GradientPingPong;

	private UnityEngine.Color m_StartColor;

	private UnityEngine.Color m_EndColor;

	private float m_PingPongDuration;

	private float m_PingPongLifeTime;

	private float m_PassPingPongLifeTime;

	private bool m_ChangeAlpha;

	private UnityEngine.Color m_EndAlpha;

	private UnityEngine.Color m_StartAlpha;

	private float m_AlphaDuration;

	private float m_AlphaPassTime;

	private Action m_AlphaComplete;

	public void Destroy()
	{
		m_Self = null;
		m_Material = null;
		m_AlphaComplete = null;
		Destroy(this);
	}

	public void Pause()
	{
		m_IsPause = true;
	}

	public void Resume()
	{
		m_IsPause = false;
	}

	/// <summary>
	/// Takes the material from the first SkinnedMeshRenderer under the owning unit, so that unit
	/// must have one.
	/// </summary>
	public void Init(Unit owner, UnityEngine.Color deafultColor)
	{
		m_Self = owner;
		m_Material = m_Self.GetComponentInChildren<SkinnedMeshRenderer>().material;
		m_Material.renderQueue = 2045;
		m_IsPause = true;
		m_DefaultColor = deafultColor;
		m_BodyColor = m_DefaultColor;
		RecoverDefaultColor();
	}

	protected void Update()
	{
		if (m_IsPause)
		{
			return;
		}
		if (m_ChangeColor)
		{
			m_ColorPassTime += Time.deltaTime;
			if (m_ColorPassTime > m_ColorLifeTime)
			{
				RecoverDefaultColor();
			}
			return;
		}
		if (m_GradientPingPong)
		{
			// Uses absolute time: with duration 0.5 at Time.time 0.75, PingPong gives 0.25 and t
			// is 0.5. The blend therefore depends on the game clock and not on when the effect
			// started.
			float t = Mathf.PingPong(Time.time, m_PingPongDuration) / m_PingPongDuration;
			m_Material.SetColor("_HitColor", UnityEngine.Color.Lerp(m_StartColor, m_EndColor, t));
			m_PassPingPongLifeTime += Time.deltaTime;
			if (m_PassPingPongLifeTime > m_PingPongLifeTime)
			{
				RecoverDefaultColor();
			}
			return;
		}
		if (m_ChangeAlpha)
		{
			// t is taken before the elapsed time grows, so the frame where t reaches 1 applies the
			// exact end colour (Lerp clamps) and then ends the fade.
			float t = m_AlphaPassTime / m_AlphaDuration;
			m_Material.SetColor("_color", UnityEngine.Color.Lerp(m_StartAlpha, m_EndAlpha, t));
			m_AlphaPassTime += Time.deltaTime;
			if (t >= 1f)
			{
				StopAll();
				if (m_AlphaComplete != null)
				{
					// The callback is cleared after it runs, so it runs only once.
					m_AlphaComplete();
					m_AlphaComplete = null;
				}
			}
		}
	}

	public void PingPongColorGradient(UnityEngine.Color startColor, UnityEngine.Color endColor, UnityEngine.Color lineStartColor, UnityEngine.Color lineEndColor, float duration, float pingPongLifeTime)
	{
		StopAll();
		m_StartColor = startColor;
		m_EndColor = endColor;
		m_PingPongDuration = duration;
		m_PingPongLifeTime = pingPongLifeTime;
		m_PassPingPongLifeTime = 0f;
		m_GradientPingPong = true;
		m_IsPause = false;
	}

	private void StopAll()
	{
		m_GradientPingPong = false;
		m_ChangeColor = false;
		m_ChangeAlpha = false;
		m_IsPause = true;
	}

	/// <summary>
	/// Ignored while a ping-pong gradient is running, so brief hit flashes cannot cut it short.
	/// </summary>
	public void ChangeColor(UnityEngine.Color color, float lifeTime)
	{
		if (!m_GradientPingPong)
		{
			StopAll();
			m_Material.SetColor("_HitColor", color);
			m_ColorPassTime = 0f;
			m_ColorLifeTime = lifeTime;
			m_ChangeColor = true;
			m_IsPause = false;
		}
	}

	public void ChangeAlpha(float targetAlpha, float duration, Action onComplete)
	{
		StopAll();
		// The fade always starts from opaque white, whatever the colour was before.
		m_Material.SetColor("_color", new UnityEngine.Color(1f, 1f, 1f, 1f));
		m_StartAlpha = m_Material.GetColor("_color");
		m_EndAlpha = m_StartAlpha;
		m_EndAlpha.a = targetAlpha;
		m_AlphaDuration = duration;
		m_AlphaPassTime = 0f;
		m_AlphaComplete = onComplete;
		m_ChangeAlpha = true;
		m_IsPause = false;
	}

	public void ChangeShader(string name)
	{
		m_Material.shader = ShaderManager.GetShaderByName(name);
	}

	public void RecoverDefaultColor()
	{
		m_Material.SetColor("_HitColor", m_BodyColor);
		StopAll();
	}

	public void RecoverDefaultShader()
	{
		m_Material.shader = Shader.Find(ShaderManager.DEFAULT);
	}
}
