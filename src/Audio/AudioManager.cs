/*
 * A single manager component builds, in Awake, a name-to-group volume cache from the inspector
 * list, one AudioChannel child per SoundChannelType sized from that cache, and a queue of inactive
 * CustomSoundSource objects. Static properties and methods reach the live instance through
 * _instance, and they do nothing or return a fallback when there is none. Volume and pause changes
 * only update stored state and raise VolumeChanged, OnPause or OnUnpause for listeners. Channel
 * playback goes through ChannelLib. Positional effects take a pooled source, which goes back into
 * the queue when its Completed event fires.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Audio;

/// <summary>
/// This class provides functionality for playing sounds. The AudioManager is a singleton
/// and only one instance of it may exist at a time. You can call methods and properies
/// that set values statically without requiring an instance to be referenced. If there
/// is an active instance of the manager in the current Scene, the values will be set on
/// the instance.
/// </summary>
namespace Audio
{
    /// <summary>
    /// Only the first instance to wake is kept, and any later one destroys its own GameObject in
    /// Awake, so static calls all reach one manager.
    /// </summary>
    public sealed class AudioManager : MonoBehaviour
    {
        /// <summary>
        /// When set, Awake marks the manager's GameObject to survive scene loads, and the pooled
        /// sources and channel children go with it.
        /// </summary>
        [SerializeField]
        private bool _dontDestroyOnLoad;
        /// <summary>
        /// Maps each group name to its CustomVolume and is built from _customVolumes in Awake. The
        /// entries are the same objects as in the list, so changing a cached volume also changes
        /// the list entry. The static accessors throw for a name that is not here.
        /// </summary>
        Dictionary<string, CustomVolume> _customVolumeCache;

        /// <summary>
        /// These are the upper bounds for the inspector Range sliders on the start sizes below.
        /// </summary>
        public const int MAX_START_POOL_SIZE = 50;
        public const int MAX_START_SKILL_SOUND_SIZE = 1000;
        public const int MAX_START_UI_SOUND_SIZE = 5;
        public const int MAX_START_BACKGROUND_SIZE = 1;

        /// <summary>
        /// Holds one channel per SoundChannelType value, filled by CreateAudioChannel and indexed
        /// directly by PlaySoundEffect.
        /// </summary>
        Dictionary<AudioEnum.SoundChannelType, AudioChannel> ChannelLib;
        const string SoundUIPath = "resources/sounds/ui";
        const string SoundSkillPath = "resources/sounds/skill";
        const string SoundBackGroundPath = "resources/sounds/background";
        // The backing field for the MasterVolume property.
        [SerializeField, Range(0f, 1f)]
        private float _masterVolume = 1f;
        // The backing field for the MusicVolume property.
        [Range(0f, 1f)]
        private float _musicVolume = 1f;
        // The backing field for the SFXVolume property.
        [Range(0f, 1f)]
        private float _sfxVolume = 1f;
        // The backing field for the PoolCapaictyOnStart property.
        [Range(0, MAX_START_POOL_SIZE)]
        private int _poolCapacityOnStart = 16;  // 默认最大为 16
        [Range(0, MAX_START_SKILL_SOUND_SIZE)]
            //  默认最大为 1000
        private int _skillSoundMaxNum = MAX_START_SKILL_SOUND_SIZE;
        [Range(0, MAX_START_UI_SOUND_SIZE)]    //  默认最大为 5
        private int _uiSoundMaxNum = 3;
        [Range(0, MAX_START_BACKGROUND_SIZE)]        //  默认最大为 1
        private int _backgroundSoundMaxNum = MAX_START_BACKGROUND_SIZE;
        // The backing field for the _customVolumes property.
        [SerializeField]
        private List<CustomVolume> _customVolumes = new List<CustomVolume>();
        // The queue containing the sound effect sources that make up the pool.
        private Queue<CustomSoundSource> _soundEffectPool;
        // A flag that indicates that the manager has been paused.
        private bool _isPaused;
        /// <summary>
        /// Set by the first Awake. Every static member reads it and treats null as having no
        /// manager.
        /// </summary>
        private static AudioManager _instance;

        /// <summary>
        /// An event that occurs when the volume of the manager, a sound category, or
        /// a custom volume group changes.
        /// </summary>
        public event Action VolumeChanged;

        /// <summary>
        /// An event that occurs when the manager is paused and all sounds are
        /// suspended.
        /// </summary>
        public event Action OnPause;

        /// <summary>
        /// An event that occurs when the manager is unpaused and all sounds are
        /// resumed.
        /// </summary>
        public event Action OnUnpause;

        /// <summary>
        /// The global instance of the sound manager. If no instance exists, this field
        /// returns null
        /// </summary>
        public static AudioManager Instance
        {
            get { return _instance; }
        }
        /// <summary>
        /// Gets or sets the scale that is applied to the volume of any sound generated
        /// by the manager. This will affect all sound categories as well as the custom
        /// volume groups.
        /// </summary>
        public static float MasterVolume
        {
            get
            {
                // Returns -1 instead of a level when no manager exists, and the setter then does
                // nothing.
                return _instance != null ? _instance._masterVolume : -1;
            }

            set
            {
                if (_instance != null)
                {
                    // Clamps first, so 1.5 becomes 1 and -0.2 becomes 0. The event fires only when
                    // the clamped value differs from the stored one beyond float tolerance.
                    value = Mathf.Clamp01(value);
                    if (!Mathf.Approximately(value, _instance._masterVolume))
                    {
                        _instance._masterVolume = value;
                        _instance.RaiseVolumeChangedEvent();
                    }
                    // Written every time, even when the value is unchanged, so Unity's global
                    // listener volume stays in step with the stored master value.
                    AudioListener.volume = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the scale that is applied to any sound that is played as music.
        /// This does not affect the volume of sound effects.
        /// </summary>
        public static float MusicVolume
        {
            get
            {
                return _instance != null ? _instance._musicVolume : -1;
            }

            set
            {
                if (_instance != null)
                {
                    // Uses the same clamp-and-compare as MasterVolume, but nothing is pushed to
                    // AudioListener. MusicSource reads this value when it sets its own volume.
                    value = Mathf.Clamp01(value);
                    if (!Mathf.Approximately(value, _instance._musicVolume))
                    {
                        _instance._musicVolume = value;
                        _instance.RaiseVolumeChangedEvent();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the scale that is applied to any sound that is played as
        /// a sound effect. This does not affect the volume of music.
        /// </summary>
        public static float SFXVolume
        {
            get
            {
                return _instance != null ? _instance._sfxVolume : -1;
            }

            set
            {
                if (_instance != null)
                {
                    // Uses the same clamp-and-compare, and SoundEffectSource reads this value when
                    // it computes its volume.
                    value = Mathf.Clamp01(value);
                    if (!Mathf.Approximately(value, _instance._sfxVolume))
                    {
                        _instance._sfxVolume = value;
                        _instance.RaiseVolumeChangedEvent();
                    }
                }
            }
        }

        /// <summary>
        /// Sets the scale that is applied to any sound that is played as part of a custom
        /// volume group.
        /// </summary>
        /// <param name="name">The name of the custom volume group.</param>
        /// <param name="volume">The scale between 0 and 1 (inclusive) that will be applied
        /// to the volume of any sound played as part of the named group.</param>
        public static void SetCustomVolume(string name, float volume)
        {
            // With no manager this returns silently, but on a live manager an unknown name throws
            // ArgumentException.
            if (_instance == null)
            {
                return;
            }

            CustomVolume customVolume;
            if (_instance._customVolumeCache.TryGetValue(name, out customVolume))
            {
                volume = Mathf.Clamp01(volume);
                if (!Mathf.Approximately(customVolume.volume, volume))
                {
                    // Changes the shared CustomVolume object, so CustomSoundSource instances of
                    // that group pick up the new level the next time they compute their volume.
                    customVolume.volume = volume;
                    _instance.RaiseVolumeChangedEvent();
                }
            }
            else
            {
                throw new ArgumentException("Unable to find a custom volume with the name " + name);
            }
        }

        /// <summary>
        /// Gets the volume level of the global music volume scaled by the master volume.
        /// </summary>
        /// <returns>The value between 0 and 1 (inclusive) that represents the volume for
        /// music after it has been scaled by the master volume.</returns>
        public static float GetScaledMusicVolume()
        {
            // Example: music 0.5 and master 0.8 give 0.4. With no manager this returns 0 rather
            // than the -1 the property getters give.
            return _instance != null ? (_instance._musicVolume * _instance._masterVolume) : 0;
        }

        /// <summary>
        /// Gets the volume level of the global sound effect volume scaled by the master
        /// volume.
        /// </summary>
        /// <returns>The value between 0 and 1 (inclusive) that represents the volume for
        /// sound effects after it has been scaled by the master volume.</returns>
        public static float GetScaledSFXVolume()
        {
            return _instance != null ? (_instance._sfxVolume * _instance._masterVolume) : 0;
        }

        /// <summary>
        /// Gets the value of the custom volume based on its name.
        /// </summary>
        /// <param name="name">The name of the custom volume.</param>
        /// <returns>The value between 0 and 1 (inclusive) representing the volume of the
        /// named custom volume group.</returns>
        public static float GetCustomVolume(string name)
        {
            // Returns 0 with no manager, and since CustomSoundSource multiplies by this value, its
            // output volume then becomes 0.
            if (_instance == null)
            {
                return 0;
            }

            CustomVolume customVolume;
            if (_instance._customVolumeCache.TryGetValue(name, out customVolume))
            {
                // This is the unscaled group level; GetScaledCustomVolume applies the master
                // factor.
                return customVolume.volume;
            }
            else
            {
                throw new ArgumentException("Unable to find a custom volume with the name " + name);
            }
        }

        /// <summary>
        /// Gets the volume level of the named custom volume scaled by the master volume.
        /// </summary>
        /// <param name="name">The name of the custom volume.</param>
        /// <returns>The value between 0 and 1 (inclusive) that represents the volume for
        /// the custom volume after it has been scaled by the master volume.</returns>
        public static float GetScaledCustomVolume(string name)
        {
            if (_instance == null)
            {
                return 0;
            }

            CustomVolume customVolume;
            if (_instance._customVolumeCache.TryGetValue(name, out customVolume))
            {
                // Example: a group at 0.6 with master 0.5 gives 0.3.
                return customVolume.volume * _instance._masterVolume;
            }
            else
            {
                throw new ArgumentException("Unable to find a custom volume with the name " + name);
            }

        }


        /// <summary>
        /// Pauses all currently playing sounds managed by the manager and prevents new
        /// ones from starting.
        /// </summary>
        public static void Pause()
        {
            // The flag check makes repeated Pause calls raise OnPause only once. What actually
            // gets suspended depends on the listeners.
            if (_instance != null && !_instance._isPaused)
            {
                _instance._isPaused = true;
                _instance.RaiseOnPauseEvent();
            }
        }

        /// <summary>
        /// Unpauses the manager allowing for sounds to play and previously suspended
        /// sounds to resume.
        /// </summary>
        public static void Unpause()
        {
            // Only a paused manager raises OnUnpause, so unbalanced calls raise no extra events.
            if (_instance != null && _instance._isPaused)
            {
                _instance._isPaused = false;
                _instance.RaiseOnUnpauseEvent();
            }
        }

        /// <summary>
        /// Play Sound with Unity prefabs
        /// 原先参数：clip, Channel，无延迟调用
        /// </summary>
        /// <param name="clip">Clip.</param>
        /// <param name="Channel">Channel.</param>
        public void PlaySoundEffect(AudioClip clip, AudioEnum.SoundChannelType Channel)
        {
            // Plays at once, with no delay, and cannot be paused by the manager.
            PlaySoundEffect(clip, Channel, 0, false);
        }

        /// <summary>
        /// Plaies the sound effect.
        /// </summary>
        /// <param name="clip">音频剪辑.</param>
        /// <param name="Channel">Channel.</param>
        /// <param name="delay">延迟.</param>
        /// <param name="canBePausedByManager">Can be paused by manager.</param>
        public void PlaySoundEffect(AudioClip clip, AudioEnum.SoundChannelType Channel, float delay, bool canBePausedByManager)
        {
            // Logs a warning and plays nothing when there is no manager or no clip.
            if (_instance == null || clip == null)
            {
                Debug.LogWarning("找不到声音");
                return;
            }

            // Awake creates a channel for every enum value, so this lookup fails only for a value
            // outside the enum.
            AudioChannel channel = ChannelLib[Channel];

            channel.Play(clip, canBePausedByManager, delay, 1f, 1f);

        }

        /// <summary>
        /// 在指定点上播放声音效果
        /// </summary>
        /// <returns>The sound effect at point.</returns>
        /// <param name="clip">Clip.</param>
        /// <param name="point">指定点.</param>
        public static CustomSoundSource PlaySoundEffectAtPoint(AudioClip clip, Vector3 point)
        {
            // Defaults to full volume, no delay and no pausing by the manager.
            return PlaySoundEffectAtPoint(clip, point, 1, 0, false);
        }

        /// <summary>
        /// 播放一个特定点的声音效果
        /// </summary>
        /// <returns>The sound effect at point.</returns>
        /// <param name="clip">Clip.</param>
        /// <param name="point">指定点.</param>
        /// <param name="volume">音量.</param>
        /// <param name="delay">延迟.</param>
        /// <param name="canBePausedByManager">Can be paused by manager.</param>
        public static CustomSoundSource PlaySoundEffectAtPoint(AudioClip clip, Vector3 point,
            float volume, float delay, bool canBePausedByManager)
        {
            if (_instance == null || clip == null)
            {
                return null;
            }

            // The source comes from the pool or is newly created. It sits under the manager, so
            // setting its world position places it at the point.
            CustomSoundSource source = _instance.GetSoundEffectSource();
            source.transform.position = point;
            // For a CustomSoundSource, setting Volume reads the group named by its
            // CustomVolumeName, which must exist in the manager's cache.
            source.Volume = volume;
            source.CanBePausedByManager = canBePausedByManager;
            source.Play(clip, delay);
            // After a non-looping clip ends, the source returns to the pool and may be handed out
            // again, so a kept reference can later point at another sound.
            return source;
        }

        /// <summary>
        /// 在游戏对象上播放一个声音效果
        /// </summary>
        /// <returns>The sound effect at emitter.</returns>
        /// <param name="clip">音频剪辑.</param>
        /// <param name="emitter">Play的对象.</param>
        public static CustomSoundSource PlaySoundEffectAtEmitter(AudioClip clip, Transform emitter)
        {
            return PlaySoundEffectAtEmitter(clip, emitter, 1, 0, false);
        }

        /// <summary>
        /// 在游戏对象上播放一个声音效果
        /// </summary>
        /// <returns>The sound effect at emitter.</returns>
        /// <param name="clip">音频剪辑.</param>
        /// <param name="emitter">Play的对象.</param>
        /// <param name="volume">音量.</param>
        /// <param name="delay">延迟.</param>
        /// <param name="canBePausedByManager">Can be paused by manager.</param>
        public static CustomSoundSource PlaySoundEffectAtEmitter(AudioClip clip, Transform emitter,
            float volume, float delay, bool canBePausedByManager)
        {
            // Also returns null when the emitter is missing.
            if (_instance == null || clip == null || emitter == null)
            {
                return null;
            }

            CustomSoundSource source = _instance.GetSoundEffectSource();
            // Parenting with a zero local position makes the sound follow the emitter as it moves.
            // HandleSoundEffectCompleted undoes this when the clip finishes.
            source.transform.parent = emitter;
            source.transform.localPosition = Vector3.zero;
            source.Volume = volume;
            source.CanBePausedByManager = canBePausedByManager;
            source.Play(clip, delay);
            return source;
        }

        private void Awake()
        {
            if (_instance == null)
            {
                _instance = this;
                _isPaused = false;
                ChannelLib = new Dictionary<AudioEnum.SoundChannelType, AudioChannel>() { };
                // The order matters: the volume cache must exist before CreateAudioChannel reads
                // channel sizes from it. Channels and pool are built only by the instance that
                // stays.
                CreateCustomVolumeCache();
                CreateAudioChannel();
                CreateSoundEffectPool();
                if (_dontDestroyOnLoad)
                {
                    DontDestroyOnLoad(gameObject);
                }
            }
            else
            {
                // A second manager removes its whole GameObject, including any other components on
                // it.
                Destroy(gameObject);
            }
        }

        void CreateAudioChannel()
        {
            // Creates one child GameObject per enum name, named after that name.
            var names = Enum.GetNames(typeof(AudioEnum.SoundChannelType));
            GameObject go;
            //  初始化不同channel中声音组件最大播放数量 
            foreach (string channelName in names)
            {
                go = new GameObject(channelName);
                AudioChannel audioChannel = go.AddComponent<AudioChannel>();
                // Needs a CustomVolume whose ChannelName matches the enum name exactly. A missing
                // one throws KeyNotFoundException, which ends Awake before the pool is made.
                CustomVolume cv = _customVolumeCache[channelName];

                // The group's MaxSoundSize becomes the channel's AudioSize, so a group with
                // MaxSoundSize 3 gives a channel with AudioSize 3.
                audioChannel.AudioSize = cv.MaxSoundSize;
                // Parses the name back to its enum value, so each dictionary key matches the child
                // built for it.
                audioChannel.ChannelType = (AudioEnum.SoundChannelType)Enum.Parse(typeof(AudioEnum.SoundChannelType), channelName);
                go.transform.parent = transform;

                //  lib添加引用
                ChannelLib[audioChannel.ChannelType] = audioChannel;
            }

        }

        private void CreateCustomVolumeCache()
        {
            _customVolumeCache = new Dictionary<string, CustomVolume>();

            foreach (CustomVolume customVolume in _customVolumes)
            {
                // When two list entries share a ChannelName, the first is cached and later ones
                // are ignored. A null ChannelName throws from ContainsKey.
                if (!_customVolumeCache.ContainsKey(customVolume.ChannelName))
                {
                    _customVolumeCache.Add(customVolume.ChannelName, customVolume);
                }
            }
        }

        void CreateSoundEffectPool()
        {
            // Creates _poolCapacityOnStart sources up front, 16 by default, and each stays
            // inactive until it is handed out.
            _soundEffectPool = new Queue<CustomSoundSource>(_poolCapacityOnStart);

            for (int i = 0; i < _poolCapacityOnStart; i++)
            {
                CustomSoundSource source = CreateNewSoundEffectSource();
                source.gameObject.SetActive(false);
                _soundEffectPool.Enqueue(source);
            }
        }

        /// <summary>
        /// Unity callback
        /// </summary>
        void Start()
        {
            // Applies the serialized master volume to the listener at startup, because the
            // MasterVolume setter may never run.
            AudioListener.volume = _masterVolume;
        }

        /// <summary>
        /// Cleans up delegates established by code during play in the editor for the sake
        /// of testing.
        /// </summary>
        void OnDestroy()
        {
            // Drops all VolumeChanged subscribers together with the manager.
            VolumeChanged = null;
        }

        #region 关闭声源和发声

        /// <summary>
        /// 默认名称对应音效的暂停操作
        /// </summary>
        /// <param name="Channel">声音通道.</param>
        public void StopAudio(AudioEnum.SoundChannelType Channel)
        {
            // A channel that is not in ChannelLib is ignored instead of throwing.
            if (ChannelLib.ContainsKey(Channel))
            {
                ChannelLib[Channel].Pause();
            }
        }

        /// <summary>
        /// 默认名称对应音效的播放操作
        /// </summary>
        /// <param name="Channel">声音通道.</param>
        public void StartAudio(AudioEnum.SoundChannelType Channel)
        {
            // As with StopAudio, a channel that is not in ChannelLib is ignored.
            if (ChannelLib.ContainsKey(Channel))
            {
                ChannelLib[Channel].StartPlay();
            }
        }

        #endregion

        /// <summary>
        /// Creates a new sound effect source GameObject.
        /// </summary>
        /// <returns>The new sound effect source.</returns>
        CustomSoundSource CreateNewSoundEffectSource()
        {
            GameObject go = new GameObject("SoundEffectSource");
            // The AudioSource is added before CustomSoundSource, whose RequireComponent needs one
            // on the object.
            go.AddComponent<AudioSource>();
            CustomSoundSource source = go.AddComponent<CustomSoundSource>();
            // Subscribed once for the source's whole life. Every later completion, for pooled and
            // freshly made sources alike, puts it back in the queue.
            source.Completed += HandleSoundEffectCompleted;
            // Kept under the manager, so it shares the manager's lifetime, including
            // DontDestroyOnLoad.
            source.transform.parent = transform;
            // Activating the pooled object does not start playback by itself; sounds start only
            // through Play.
            source.Audio.playOnAwake = false;
            return source;
        }

        /// <summary>
        /// Gets a sound effect source from the pool, or creates a new GameObject Pools
        ///  it if all of the pooled sources are active.
        /// </summary>
        /// <returns>The sound effect source.</returns>
        public CustomSoundSource GetSoundEffectSource()
        {
            // When the queue is empty, a new source is made instead of waiting. It joins the queue
            // once it completes, so the pool grows to the peak number of effects playing at once
            // and is never trimmed.
            CustomSoundSource source = _soundEffectPool.Count > 0 ?
                _soundEffectPool.Dequeue() : CreateNewSoundEffectSource();
            // Pooled sources are stored inactive, and Unity runs the coroutine that Play starts
            // only on an active object.
            source.gameObject.SetActive(true);
            return source;
        }

        /// <summary>
        /// Handler for the Completed event raised by a SoundEffectSource in the pool.
        /// </summary>
        /// <param name="source">The source GameObject that raised the event.</param>
        void HandleSoundEffectCompleted(CustomSoundSource source)
        {
            // Resets parent and position so a source used at an emitter stops following it. It is
            // then deactivated before queueing.
            source.transform.parent = transform;
            source.transform.localPosition = Vector3.zero;
            source.gameObject.SetActive(false);
            _soundEffectPool.Enqueue(source);
        }

        /// <summary>
        /// Raises the VolumeChanged event.
        /// </summary>
        void RaiseVolumeChangedEvent()
        {
            // The null check avoids a NullReferenceException when nobody has subscribed.
            if (VolumeChanged != null)
            {
                VolumeChanged();
            }
        }

        /// <summary>
        /// Raises the OnPause event.
        /// </summary>
        void RaiseOnPauseEvent()
        {
            if (OnPause != null)
            {
                OnPause();
            }
        }

        /// <summary>
        /// Raises the OnUnpause event.
        /// </summary>
        void RaiseOnUnpauseEvent()
        {
            if (OnUnpause != null)
            {
                OnUnpause();
            }
        }

        /// <summary>
        /// Gets a list of the names of the defined custom volume groups.
        /// </summary>
        /// <returns>The custom volume names.</returns>
        public string[] GetCustomVolumeNames()
        {
            // Reads the serialized list, not the cache, so duplicate names appear as often as they
            // are listed and the order follows the inspector.
            var names = new string[_customVolumes.Count];

            for (int i = 0; i < _customVolumes.Count; i++)
            {
                names[i] = _customVolumes[i].ChannelName;
            }

            return names;
        }
    }
}
