/*
 * A serializable inspector record that pairs a channel or group name with a 0–1 volume and a
 * 1–1000 sound count. AudioManager keys its volume cache by ChannelName and gives each channel
 * MaxSoundSize as its AudioSize.
 */
using System;
using UnityEngine;

/// <summary>
/// Custom class used to describe the volume and size for the Custom volumes that 
/// the AudioManager class uses to handle sounds. Using this class allows reusable 
/// uses of the volume levels and also the max amount of sound to use per category.  
/// This makes it easier to control the max sound providing the AudioChannel merges 
/// this data for easier use.
/// </summary>
namespace Audio
{
    [Serializable]
    public sealed class CustomVolume
    {
        public string ChannelName;

        [Range(0f, 1f)]
        public float volume = 1f;

        [Range(1, 1000)]
        public int MaxSoundSize = 1;
    }
}
