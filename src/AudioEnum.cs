/*
 * The game's sound channels: AudioManager makes one AudioChannel per SoundChannelType value, named after it, and
 * reads its size and volume from the CustomVolume of the same name. Files outside the Audio namespace name this
 * class; Audio.AudioEnum derives from it, so both spellings reach the same nested enum.
 */
public class AudioEnum
{
    public enum SoundChannelType
    {
        CHANNEL_SKILL,
        CHANNEL_UI,
        CHANNEL_BACKGROUND,
    }
}
