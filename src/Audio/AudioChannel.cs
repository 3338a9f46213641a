/*
 * One sound channel of the AudioManager (a child object named after its SoundChannelType). It plays clips on up to
 * AudioSize child sources, made as they are needed: effect sources (scaled by the effects volume) for the skill and
 * UI channels, one music source (scaled by the music volume) for the background channel. A clip plays at the
 * channel's CustomVolume level times the volume asked for. When every source is busy, the oldest sound is cut
 * for the new one. The background channel loops its clip and a new clip replaces the old one. Pause switches the
 * channel off (its sounds stop and new ones are refused; the background clip is remembered) and StartPlay switches
 * it on again (the background clip starts over).
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Audio
{
    public class AudioChannel : MonoBehaviour
    {
        public int AudioSize = 1;
        public AudioEnum.SoundChannelType ChannelType;

        // Sources playing, oldest first, and sources free for the next sound.
        private List<SoundSource> m_Busy = new List<SoundSource>();
        private List<SoundSource> m_Free = new List<SoundSource>();
        private bool m_IsOff;

        // The background clip, kept while the channel is off so StartPlay can play it again.
        private AudioClip m_MusicClip;
        private float m_MusicVolume = 1f;
        private float m_MusicPitch = 1f;
        private bool m_MusicPausable;

        private bool IsBackground
        {
            get { return ChannelType == AudioEnum.SoundChannelType.CHANNEL_BACKGROUND; }
        }

        /// <summary>
        /// Plays clip after delay seconds at volume (times the channel's group volume) and pitch; canBePausedByManager
        /// lets AudioManager.Pause suspend it. The background channel loops the clip in place of the one playing.
        /// </summary>
        public void Play(AudioClip clip, bool canBePausedByManager, float delay, float volume, float pitch)
        {
            if (clip == null)
            {
                return;
            }
            if (IsBackground)
            {
                m_MusicClip = clip;
                m_MusicVolume = volume;
                m_MusicPitch = pitch;
                m_MusicPausable = canBePausedByManager;
                if (!m_IsOff)
                {
                    PlayMusic(delay);
                }
                return;
            }
            if (m_IsOff)
            {
                return;
            }
            SoundSource source = TakeSource();
            if (source == null)
            {
                return;
            }
            Prepare(source, volume, pitch, canBePausedByManager);
            source.Play(clip, delay, false);
        }

        /// <summary>
        /// Switches the channel off: every sound of it stops and new ones are refused until StartPlay.
        /// </summary>
        public void Pause()
        {
            m_IsOff = true;
            StopAll();
        }

        /// <summary>
        /// Switches the channel on again; the background channel plays its last clip again from the start.
        /// </summary>
        public void StartPlay()
        {
            m_IsOff = false;
            if (IsBackground && m_MusicClip != null)
            {
                PlayMusic(0f);
            }
        }

        private void PlayMusic(float delay)
        {
            StopAll();
            SoundSource source = TakeSource();
            if (source == null)
            {
                return;
            }
            Prepare(source, m_MusicVolume, m_MusicPitch, m_MusicPausable);
            source.Play(m_MusicClip, delay, true);
        }

        private void Prepare(SoundSource source, float volume, float pitch, bool canBePausedByManager)
        {
            source.Volume = AudioManager.GetCustomVolume(ChannelType.ToString()) * volume;
            source.Audio.pitch = pitch;
            source.CanBePausedByManager = canBePausedByManager;
        }

        // A free source, else a new one while there are fewer than AudioSize, else the oldest one, stopped.
        private SoundSource TakeSource()
        {
            SoundSource source;
            if (m_Free.Count > 0)
            {
                source = m_Free[m_Free.Count - 1];
                m_Free.RemoveAt(m_Free.Count - 1);
            }
            else if (m_Busy.Count < Math.Max(1, AudioSize))
            {
                source = CreateSource();
            }
            else
            {
                source = m_Busy[0];
                m_Busy.RemoveAt(0);
                source.Stop();
            }
            m_Busy.Add(source);
            return source;
        }

        private SoundSource CreateSource()
        {
            GameObject go = new GameObject(ChannelType + "_" + (m_Busy.Count + m_Free.Count));
            go.transform.parent = transform;
            AudioSource audio = go.AddComponent<AudioSource>();
            audio.playOnAwake = false;
            if (IsBackground)
            {
                return go.AddComponent<MusicSource>();
            }
            SoundEffectSource effect = go.AddComponent<SoundEffectSource>();
            effect.Completed += Release;
            return effect;
        }

        // An effect source that played its clip to the end is free again.
        private void Release(SoundEffectSource source)
        {
            if (m_Busy.Remove(source))
            {
                m_Free.Add(source);
            }
        }

        private void StopAll()
        {
            foreach (SoundSource source in m_Busy)
            {
                source.Stop();
                m_Free.Add(source);
            }
            m_Busy.Clear();
        }
    }
}
