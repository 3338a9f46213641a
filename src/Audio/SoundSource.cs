/*
 * Tracks two independent pause flags, one set by Pause and Resume and one by the manager's pause
 * events. The underlying AudioSource is paused or played only when the other flag is clear and the
 * object is active. Awake fetches the component and subscribes to the manager's volume, pause and
 * unpause events, and OnDestroy unsubscribes if the manager still exists. Subclasses supply
 * volume, playback and stopping.
 */
using UnityEngine;

namespace Audio {
	public abstract class SoundSource : MonoBehaviour {

		/// <summary>
		/// Fetched in Awake from the same GameObject; the members below that read it need Awake to
		/// have run.
		/// </summary>
		protected AudioSource _audioSource;
		private bool _isPausedByManager;
		private bool _isSelfPaused;

		[SerializeField] private bool _canBePausedByManager;
		[Range(0.0f, 1.0f)]
		[SerializeField] protected float _volume = 1.0f;
		protected AudioEnum _AudioChannel;
		
		public AudioEnum AudioChannel {
			get { return _AudioChannel; }
            set { _AudioChannel = value; } 
        }
		
        public AudioSource Audio {
			get { return _audioSource; }
		}

		public bool IsPlaying {
            get { return _audioSource.isPlaying; }
        }

		// Indicates if the object will be paused when the manager pauses
		public bool CanBePausedByManager {
			get { return _canBePausedByManager; }
			set { _canBePausedByManager = value; }
		}

		public bool IsPaused {
			get { return _isSelfPaused; }
		}

		public bool IsPausedByManager {
			get { return _isPausedByManager; }
		}

		public float Length {
			// Clip length in seconds, or 0 when no clip is set.
			get { return _audioSource.clip != null ? _audioSource.clip.length : 0.0f; }
		}

		public abstract float Volume { get; set; }
		protected abstract void InitializeVolume();
		public abstract void Play(AudioClip clip, float delay);
		public abstract void Play(AudioClip clip, float delay, bool loop);
		public abstract void Stop();
		protected abstract void HandleVolumeChanged();

		protected virtual void Awake() {
			_audioSource = GetComponent<AudioSource>();

			AudioManager.Instance.VolumeChanged += HandleVolumeChanged;
            AudioManager.Instance.OnPause += HandleGamePaused;
            AudioManager.Instance.OnUnpause += HandleGameUnpaused;
        }

		protected virtual void OnDestroy() {
			if ( AudioManager.Instance != null ) {
				AudioManager.Instance.VolumeChanged -= HandleVolumeChanged;
				AudioManager.Instance.OnPause -= HandleGamePaused;
				AudioManager.Instance.OnUnpause -= HandleGameUnpaused;
			}
		}

		public void Pause() {
			// Calling this twice does nothing more. If the manager already paused the source, only
			// the flag is set, so the manager's unpause leaves it silent.
			if ( !_isSelfPaused && ( _audioSource.isPlaying || _isPausedByManager ) ) {

				if ( !_isPausedByManager && gameObject.activeSelf ) {
					_audioSource.Pause();
				}

				_isSelfPaused = true;
			}
		}

		public void Resume() {
			if ( _isSelfPaused ) {

				// Playback restarts only when the manager is not also holding it paused; otherwise
				// HandleGameUnpaused restarts it later.
				if ( !_isPausedByManager && gameObject.activeSelf ) {
					_audioSource.Play();
				}
				
				_isSelfPaused = false;
			}
		}

		private void HandleGamePaused() {
			// Sources that opted out or are already stopped ignore the manager's pause, so its
			// unpause never starts them.
			if ( _canBePausedByManager && !_isPausedByManager && _audioSource.isPlaying ) {

				if ( !_isSelfPaused && gameObject.activeSelf ) {
					_audioSource.Pause();
				}
			
				_isPausedByManager = true;
			}
		}

		private void HandleGameUnpaused() {
			if ( _isPausedByManager ) {

				// If the source is still self-paused, only the manager flag clears, and Resume
				// restarts playback later.
				if ( !_isSelfPaused && gameObject.activeSelf ) {
					_audioSource.Play();
				}

				_isPausedByManager = false;
			}
		}

	}

}
