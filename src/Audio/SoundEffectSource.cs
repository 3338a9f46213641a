/*
 * A sound effect player on an AudioSource scales its clamped 0–1 volume by the manager's SFXVolume
 * and plays clips after an optional delay in a coroutine. Non-looping clips are timed by their
 * length, then stopped, cleared and announced through Completed, so an owner can reuse the source.
 * Looping clips keep playing until Stop. It mirrors CustomSoundSource, except that the level comes
 * from the effects category instead of a named group.
 */
using System;
using System.Collections;
using UnityEngine;
using Audio;
/// <summary>
/// A specialized sound source that plays back sound effects. 
/// </summary>
namespace Audio
{
    [RequireComponent(typeof(AudioSource))]
    public sealed class SoundEffectSource : SoundSource

    {
        /// <summary>
        /// Occurs when the sound effect has played and completed.
        /// </summary>
        public event Action<SoundEffectSource> Completed;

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
                _volume = Mathf.Clamp01(value);
                // Example: SFXVolume 0.6 and a value of 0.5 give 0.3.
                _audioSource.volume = AudioManager.SFXVolume * _volume;
            }
        }

        /// <summary>
        /// Sets the volume of the source using the sound effect and master volumes.
        /// </summary>
        protected override void InitializeVolume()
        {
            _audioSource.volume = AudioManager.SFXVolume * _volume;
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
                // Non-looping by default, so Completed fires once the clip ends.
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
            //  clip不为空时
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
        /// <param name="delay">播放前的延迟.</param>
        /// <param name="loop">是否循环clip</param>
        /// <returns>IEnumerator that is used to yield on.</returns>
        IEnumerator InternalPlay(AudioClip clip, float delay, bool loop)
        {
            // 延时播放
            yield return new WaitForSeconds(delay);

            // The clip and loop flag are set only after the delay, so a delayed call leaves
            // whatever the source was playing untouched until then.
            _audioSource.clip = clip;
            _audioSource.loop = loop;
            _audioSource.Play();

            //  not loop状态下并且播放完毕时
            if (!loop)
            {
                // Example: a 1.5 s clip with a 0.2 s delay raises Completed about 1.7 s after
                // Play, in scaled time.
                yield return new WaitForSeconds(clip.length);
                _audioSource.Stop();
                _audioSource.clip = null;
                // Raised only after the stop and the clip clear, so a handler always sees an idle
                // source.
                RaiseCompletedEvent();
            }
        }

        /// <summary>
        /// Stops playback of all currently playing sounds initiated by this source.
        /// </summary>
        public override void Stop()
        {
            // Cancelling the coroutine also skips Completed for the play in progress.
            StopAllCoroutines();
            _audioSource.Stop();
        }

        /// <summary>
        /// Called when the volume of the system changes.
        /// </summary>
        protected override void HandleVolumeChanged()
        {
            // Uses the Volume property, which returns the same stored scale as _volume.
            _audioSource.volume = AudioManager.SFXVolume * Volume;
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
