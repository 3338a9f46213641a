/*
 * A pooled, AudioSource-backed player sets its loudness to its own 0–1 scale times the volume of
 * the custom group named by CustomVolumeName. It reads that group level from AudioManager each
 * time the volume is set, initialized or changed. Play starts a coroutine that waits the delay and
 * plays the clip. For non-looping clips it then waits the clip's length, clears the clip and
 * raises Completed, which AudioManager uses to put the source back in its pool.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Audio
{
    /// <summary>
    /// A specialized SoundSource that plays back sound as a custom volume group. 
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    public sealed class CustomSoundSource : SoundSource
    {
        /// <summary>
        /// Must name a group in the manager's cache before any volume is computed, or
        /// GetCustomVolume throws.
        /// </summary>
        string _customVolumeName;

        /// <summary>
        /// Occurs when the sound effect has played and completed.
        /// </summary>
        public event Action<CustomSoundSource> Completed;

        /// <summary>
        /// Gets or sets the volume scaling for the sound effect from 0 to 1. 
        /// </summary>
        public override float Volume
        {
            get
            {
                return _volume;
            }

            set
            {
                // Example: a group at 0.5 and a value of 0.8 give an AudioSource volume of 0.4,
                // and values outside 0–1 are clamped first.
                _volume = Mathf.Clamp01(value);
                _audioSource.volume = AudioManager.GetCustomVolume(_customVolumeName) * _volume;
            }
        }

        /// <summary>
        /// Gets the name of the custom volume group this source uses.
        /// </summary>
        public string CustomVolumeName
        {
            get
            {
                return _customVolumeName;
            }
            set
            {
                _customVolumeName = value;
            }
        }

        /// <summary>
        /// Sets the volume of the source using the group and master volumes.
        /// </summary>
        protected override void InitializeVolume()
        {
            _audioSource.volume = AudioManager.GetCustomVolume(_customVolumeName) * _volume;
        }

        /// <summary>
        /// Plays the specified clip.
        /// </summary>
        /// <param name="clip">The clip to be played.</param>
        /// <param name="delay">The time in seconds to delay before the clip starts.</param>
        public override void Play(AudioClip clip, float delay)
        {
            if (clip != null)
            {
                // A null clip starts nothing. Each call starts its own coroutine, so overlapping
                // calls all run.
                StartCoroutine(InternalPlay(clip, delay, false));
            }
        }

        /// <summary>
        /// Plays the specified clip.
        /// </summary>
        /// <param name="clip">The clip to be played.</param>
        /// <param name="delay">The time in seconds to delay before the clip starts.</param>
        /// <param name="loop">A value indicating whether the clip should loop.</param>
        public override void Play(AudioClip clip, float delay, bool loop)
        {
            if (clip != null)
            {
                StartCoroutine(InternalPlay(clip, delay, loop));
            }
        }

        /// <summary>
        /// Internal coroutine that does the work of playing the sound effect and waiting
        /// until it has completed before raising the Completed event.
        /// </summary>
        /// <param name="clip">The clip to be played.</param>
        /// <param name="delay">The time in seconds to delay before the clip starts.</param>
        /// <param name="loop">A value indicating whether the clip should loop.</param>
        /// <returns>IEnumerator that is used to yield on.</returns>
        IEnumerator InternalPlay(AudioClip clip, float delay, bool loop)
        {
            #region 队列播放轨迹
            // WaitForSeconds uses scaled game time, so both the delay and the clip-length wait
            // stretch with Time.timeScale.
            yield return new WaitForSeconds(delay);
            _audioSource.clip = clip;
            _audioSource.loop = loop;
            _audioSource.Play();

            // Looping playback never raises Completed.
            if (!loop)
            {
                // Example: a 0.5 s delay and a 2 s clip raise Completed about 2.5 s after Play.
                yield return new WaitForSeconds(clip.length);
                _audioSource.Stop();
                // Clearing the clip leaves the source empty before it can be handed out again.
                _audioSource.clip = null;
                // This is raised last, once the source is idle, because the manager's handler
                // deactivates and requeues it.
                RaiseCompletedEvent();
            }

            #endregion
        }

        /// <summary>
        /// Stops playback of all currently playing sounds initiated by this source.
        /// </summary>
        public override void Stop()
        {
            // Also cancels a pending delay or length wait, so a stopped source raises no Completed
            // for that play.
            StopAllCoroutines();
            _audioSource.Stop();
        }

        /// <summary>
        /// Called when the volume of the system changes.
        /// </summary>
        protected override void HandleVolumeChanged()
        {
            _audioSource.volume = AudioManager.GetCustomVolume(_customVolumeName) * _volume;
        }

        /// <summary>
        /// Raises the Completed event.
        /// </summary>
        void RaiseCompletedEvent()
        {
            if (Completed != null)
            {
                Completed(this);
            }
        }


    }
}
