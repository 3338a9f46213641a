/*
 * The sound channels as named inside the Audio namespace (AudioManager, SoundSource, Audio.AudioEnum callers):
 * the enum is inherited from the global AudioEnum, so Audio.AudioEnum.SoundChannelType is the same type.
 */
namespace Audio
{
    public class AudioEnum : global::AudioEnum
    {
    }
}
