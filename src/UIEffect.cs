/*
 * Plays the particle systems and animators under an effect object shown on an NGUI screen and
 * tracks how long it has run. Init must be called first: it stores the timing, looping and
 * callback settings, collects the child ParticleSystem, Animator and MeshRenderer components and
 * restarts the particles. While not paused, Update adds frame time, fires the timed callback once
 * and, when a non-looping effect ends, pauses, fires the finish callback and then either freezes
 * the last frame or hands the object to CacheManager. UpdateRenderQ sets the renderers' render
 * queue one above or below the parent widget's draw call, so the effect draws in front of or
 * behind it.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;

/// <summary>
/// UI界面上粒子显示的制作
/// </summary>
public class UIEffect : MonoBehaviour
{
    /// <summary>
    /// 特效持续时间
    /// </summary>
    private float EffectLastTime;
    /// <summary>
    /// 已经播放时长
    /// </summary>
    private float HadPlayedTime;
    /// <summary>
    /// 计时器回调时间
    /// </summary>
    private float ClockedTime;
    /// <summary>
    /// 计时器回调函数
    /// </summary>
    private PlayCallBack ClockedCallBack;
    /// <summary>
    /// 计时器回调标志
    /// </summary>
    private bool IsClockedCallBack;
    /// <summary>
    /// 特效是否循环标识
    /// </summary>
    private bool _Isloop;
    /// <summary>
    /// 是否暂停
    /// </summary>
    private bool _IsPause;
    /// <summary>
    /// 是否静止在最后一帧
    /// </summary>
    private bool _StayAtLastFrame;
    /// <summary>
    /// 回调函数
    /// </summary>
    private PlayCallBack _CallBack;
    /// <summary>
    /// 所有粒子播放器
    /// </summary>
    private ParticleSystem[] ParticleSystems;
    /// <summary>
    /// 所有动画播放器
    /// </summary>
    private Animator[] Animations;
    /// <summary>
    /// 所有3D的MESH播放器
    /// </summary>
    private MeshRenderer[] MeshRenders;
    /// <summary>
    /// 界面上的parent
    /// </summary>
    private GameObject Sprite;
    /// <summary>
    /// parent的渲染优先级值
    /// </summary>
    public int RenderQ = 0;


    /// <summary>
    /// 在效果前面还是后面
    /// </summary>
    private bool IsShowFront;

    /// <summary>
    /// The same parameterless form serves both the finish callback and the timed callback; Init
    /// wraps Lua functions into it.
    /// </summary>
    public delegate void PlayCallBack();
  
    /// <summary>
    /// 使用包围盒距离检测确定优先级还是使用深度进行优先级确定
    /// </summary>
    private bool _IsUseDepth;
    /// <summary>
    /// Start does nothing; all setup happens in Init.
    /// </summary>
    void Start()
    {

    }

    /// <summary>
    /// All per-frame work, including the render-queue sync, stops once _IsPause is set when a
    /// non-looping effect ends; only Init clears that flag again.
    /// </summary>
    void Update()
    {
        if (_IsPause == false)
        {
            HadPlayedTime += Time.deltaTime;
            // A ClockedTime of 0 or less disables the timed callback. IsClockedCallBack limits it
            // to one firing per Init, even when no callback is set. With ClockedTime 0.5, it fires
            // on the first frame where the played time reaches 0.5.
            if (ClockedTime > 0 && !IsClockedCallBack && HadPlayedTime >= ClockedTime)
            {
                //回调计时器回调函数
                if (ClockedCallBack != null)
                {
                    ClockedCallBack();
                }
                IsClockedCallBack = true;
            }
            //播放完毕回调函数
            if (HadPlayedTime >= EffectLastTime && _Isloop == false)
            {
                // Pausing first means the end is handled only once, even though Update keeps being
                // called.
                _IsPause = true;
                if (_CallBack != null)
                {
                    _CallBack();
                }
                if (_StayAtLastFrame)
                {
                    //效果停在最后一帧上
                    StayEffect();
                }
                else
                {
                    // Without freezing, the object goes to CacheManager under CACHE_EFFECT; a
                    // later Init resets the timers and restarts the particles.
                    CacheManager.Instance.SaveCache(CacheType.CACHE_EFFECT, this.gameObject);
                }
            }
            if(_IsUseDepth)
            {
                // The render queue is recomputed every frame from the parent's current draw call,
                // not fixed once at Init.
                UpdateRenderQ();
            }
        }
    }

    /// <summary>
    /// Parent is only stored as the source of drawing order; this method does not change the
    /// transform's parent. Position is applied as a world position when Parent is null and as a
    /// local position otherwise. Both callbacks may be LuaFunctions, which are wrapped into
    /// PlayCallBack, or PlayCallBack delegates; any other type casts to null.
    /// </summary>
    public void Init(GameObject Parent, Vector3 Position, float LastTime, bool IsLoop, bool IsFront = true, object CallBack = null, float _ClockedTime = 0, object _TimeCallBack = null, bool StayAtLastFrame = false, bool IsUseDepth = true)
    {
         _IsPause = false;
        //使用GameObject作为为容器放置在界面上时由该parent获得其显示的优先级
        Sprite =Parent;
        IsShowFront = IsFront;
        //判定是否有父节点
        if (Parent == null)
        {
            transform.position = Position;
        }
        else
        {
            transform.localPosition = Position;
        }
        //特效总时长
        EffectLastTime = LastTime;
        //特效是否循环播放
        _Isloop = IsLoop;
        //计时器消耗时长
        ClockedTime = _ClockedTime;
        //是否使用深度优先级
        _IsUseDepth = IsUseDepth;
       //计时器回调函数
       if (_TimeCallBack != null)
        {
            if(_TimeCallBack is LuaInterface.LuaFunction)
            {
                LuaInterface.LuaFunction fun = _TimeCallBack as LuaInterface.LuaFunction;
                ClockedCallBack = () => { fun.Call(); };
            }
            else
            {
               ClockedCallBack = _TimeCallBack as PlayCallBack;
            }
        }
        else
        {
            ClockedCallBack = null;
        }
        //特效最后一帧是否暂停
        _StayAtLastFrame = StayAtLastFrame;
        // Resetting the timed-callback flag and the played time lets Init restart an object that
        // was reused from the cache.
        IsClockedCallBack = false;
        HadPlayedTime = 0;       
        //回调函数是否存在
        if (CallBack != null)
        {
            if(CallBack is LuaInterface.LuaFunction)
            {
                LuaInterface.LuaFunction fun = CallBack as LuaInterface.LuaFunction;
                _CallBack = () => { fun.Call(); };
            }
            else
            {
                this._CallBack = CallBack as PlayCallBack;
            }
        }
        else
        {
           this._CallBack = null;
        }
        //游戏特效粒子
        ParticleSystems = transform.GetComponentsInChildren<ParticleSystem>();
        //游戏动画控制器
        Animations = transform.GetComponentsInChildren<Animator>();
        //3D游戏MASH的光效
        MeshRenders=  transform.GetComponentsInChildren<MeshRenderer>();
        // Must run after the components are gathered, because it walks ParticleSystems.
        ResertEffect();//清除节点信息
    }

    /// <summary>
    /// 初始化节点信息
    /// </summary>
    void ResertEffect()
    {    
        // Each system is cleared together with its children, rewound to 0, given this effect's
        // loop setting and played again, so a reused object starts empty.
        foreach (ParticleSystem system in ParticleSystems)
        {                       
            system.Clear(true);
            system.time = 0;
            if(_Isloop)
            {
                system.loop = true;
            }
            else
            {
                  system.loop = false;
            }                  
            system.Play(true);//粒子系统
        }
    }

    void StayEffect()
    {
        // Simulate fast-forwards each particle system to EffectLastTime and leaves it paused
        // there; the Animators are then disabled so they hold their current pose.
        foreach (ParticleSystem system in ParticleSystems)
        {
            //让粒子系统暂停在结束阶段
            system.Simulate(EffectLastTime);//粒子系统    
        }
        foreach (Animator animator in Animations)
        {
            //动画停止
            animator.enabled = false;
        }
    }

    /// <summary>
    /// 设置自身的优先级
    /// </summary>
    public void UpdateRenderQ()
    {
        //粒子系统
        if(ParticleSystems.Length==0)
        {
            // When no particle systems were found, the children are searched again on each call,
            // so systems added later are picked up.
            ParticleSystems = transform.GetComponentsInChildren<ParticleSystem>();
        }
        // The parent's queue is looked up again for every particle system. A UISprite draw call is
        // used first, then a UITexture draw call, then the UIPanel's CurMaxRenderQ. If none of
        // these is available, the material is left unchanged.
        foreach (ParticleSystem part in ParticleSystems)
        {
            if (Sprite != null)
            {
                UISprite sprite = Sprite.GetComponent<UISprite>();
                UITexture tex = Sprite.GetComponent<UITexture>();
                bool IsHadDrawCall = false;//是否赋予优先级
                if (sprite != null && sprite.drawCall != null)
                {
                    RenderQ = sprite.drawCall.renderQueue;//通过精灵获得渲染优先级
                    IsHadDrawCall = true;
                }
                else if (tex != null && tex.drawCall != null)
                {
                    RenderQ = tex.drawCall.renderQueue;//通过贴图获得渲染优先级
                    IsHadDrawCall = true;
                }
                else
                {
                    UIPanel pane = Sprite.GetComponent<UIPanel>();
                    if (pane != null)
                    {
                        RenderQ = pane.CurMaxRenderQ;//通过panel获得容器优先级
                        IsHadDrawCall = true;
                    }
                }
                //该精灵优先级则进行特效优先级设定
                if (IsHadDrawCall)
                {
                    //深度优先级使用
						if(IsShowFront)
						{
                     // In front means one queue above the parent and behind means one below, so a
                     // parent queue of 3005 gives 3006 or 3004. Reading renderer.material gives
                     // each renderer its own material instance.
                     part.renderer.material.renderQueue = RenderQ + 1;
						}
						else
						{
							part.renderer.material.renderQueue = RenderQ - 1;
						}
						                
                }

            }
        }

        //3D游戏MASH的光效
        //游戏渲染
        if(MeshRenders.Length==0)
        {
            // Mesh renderers are re-gathered in the same way when Init found none.
            MeshRenders = transform.GetComponentsInChildren<MeshRenderer>();
        }
        // Meshes follow the same lookup order and the same one-step offset as the particles, so
        // every piece of the effect ends up in the same queue.
        foreach (MeshRenderer meshRenderer in MeshRenders)
        {
            if (Sprite != null)
            {
                UISprite sprite = Sprite.GetComponent<UISprite>();
                UITexture tex = Sprite.GetComponent<UITexture>();
                bool IsHadDrawCall = false;//是否赋予优先级
                if (sprite != null && sprite.drawCall != null)
                {
                    RenderQ = sprite.drawCall.renderQueue;//通过精灵获得渲染优先级
                    IsHadDrawCall = true;
                }
                else if (tex != null && tex.drawCall != null)
                {
                    RenderQ = tex.drawCall.renderQueue;//通过贴图获得渲染优先级
                    IsHadDrawCall = true;
                }
                else
                {
                    UIPanel pane = Sprite.GetComponent<UIPanel>();
                    if (pane != null)
                    {
                        RenderQ = pane.CurMaxRenderQ;//通过panel获得容器优先级
                        IsHadDrawCall = true;
                    }
                }
                //该精灵优先级则进行特效优先级设定
                if (IsHadDrawCall)
                {
                    //游戏渲染使用
					if(IsShowFront)
					{
                    meshRenderer.renderer.material.renderQueue = RenderQ + 1;
					}
					else
					{
						     meshRenderer.renderer.material.renderQueue = RenderQ - 1;
					}

                }

            }
        }

    }
	/// <summary>
	/// On destruction, only the finish callback and the particle array are cleared.
	/// </summary>
	void OnDestroy()
	{
		_CallBack = null;
		ParticleSystems = null;
	}

}
