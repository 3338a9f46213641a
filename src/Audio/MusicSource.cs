/*
 * A music player on an AudioSource sets its volume to the manager's MusicVolume times its own
 * clamped 0–1 scale. It applies that product when the scale is set, at initialization and when the
 * system volume changes. Play waits the given delay in a coroutine, then starts the clip, looping
 * if asked. Unlike the effect sources, it raises no completion event and leaves the clip assigned.
 * The master level is not multiplied in here; the manager applies it globally through
 * AudioListener.volume.
 */
using System.Collections;
using UnityEngine;

namespace Audio

{
    /// <summary>
    /// A specialized SoundSource that plays back music as a custom volume group. 
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    public sealed class MusicSource : SoundSource
    {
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
                // Example: MusicVolume 0.5 and a value of 0.8 give 0.4, and a value of 1.3 is
                // clamped to 1 first.
                _audioSource.volume = AudioManager.MusicVolume * _volume;
            }
        }

        /// <summary>
        /// Sets the volume of the source using the music and master volumes.
        /// </summary>
        protected override void InitializeVolume()
        {
            _audioSource.volume = AudioManager.MusicVolume * _volume;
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
                // Defaults to not looping, and a null clip starts nothing.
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
            // The clip stays assigned after playback ends, since nothing here clears it.
            yield return new WaitForSeconds(delay);
            _audioSource.clip = clip;
            _audioSource.loop = loop;
            _audioSource.Play();
        }

        /// <summary>
        /// Stops playback of all currently playing sounds initiated by this source.
        /// </summary>
        public override void Stop()
        {
            // Also cancels a start that is still waiting on its delay.
            StopAllCoroutines();
            _audioSource.Stop();
        }

        /// <summary>
        /// Called when the volume of the system changes.
        /// </summary>
        protected override void HandleVolumeChanged()
        {
            _audioSource.volume = AudioManager.MusicVolume * _volume;
        }
    }
}
