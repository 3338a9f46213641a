/*
 * Holds the player's settings in one lazily built singleton shared by every settings view. Nine
 * on/off flags travel as one int bitmask: IntToBool unpacks a mask from the server and applies the
 * sound and music state to the audio channels, and BoolToInt packs the flags back for
 * SyStemSettingSendData. Each send method writes one colon-separated text command into a packet
 * and sends it. Replies come through the mediators, which write Rename_result, GaimFee and
 * achievementCount here.
 */
using UnityEngine;
using System;
using LuaInterface;
using Zenvalor;

public class SystemSettingModel
{
    public int particle = 100;
    public bool music = true;
    public bool sound = true;
    public bool worldchat = true;
    public bool guildchat = true;
    public bool privatechat = true;
    public bool pushtili = true;
    public bool pushqiyuan = true;
    public bool pushonline = true;
    public bool pushbao = true;
    public bool pushhoutai = true;
    public bool Rename_result = false;
    public LuaDictionary PictureDictionary;
    public int GaimFee = 0;
    public int achievementCount = 0;


    private static SystemSettingModel mInstance = null;
    /// <summary>
    /// The first call builds the instance and runs InitData, which reads GameData.Instance, so that
    /// data must be loaded before any settings view asks for the model. Later calls return the same
    /// object without resetting it.
    /// </summary>
    public static  SystemSettingModel GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new SystemSettingModel();
            mInstance.InitData();
        };

        return mInstance;
    }

    // int (p2c)
    public void IntToBool(int boolToInt)
    {
        // Bit 0 holds privatechat and bit 8 holds music, the same layout BoolToInt writes. For
        // example, 384 (bits 7 and 8) turns sound and music on and every chat and push flag off.
        // Bits above 8 are ignored.
        int tmpBit = 1;

        privatechat = System.Convert.ToBoolean(boolToInt & tmpBit);
        guildchat = Convert.ToBoolean(boolToInt & (tmpBit << 1));
        worldchat = Convert.ToBoolean(boolToInt & (tmpBit << 2));
        pushtili = Convert.ToBoolean(boolToInt & (tmpBit << 3));
        pushqiyuan = Convert.ToBoolean(boolToInt & (tmpBit << 4));
        pushonline = Convert.ToBoolean(boolToInt & (tmpBit << 5));
        pushbao = Convert.ToBoolean(boolToInt & (tmpBit << 6));
        sound = Convert.ToBoolean(boolToInt & (tmpBit << 7));
        // Audio follows each decoded flag immediately, so receiving a mask starts or stops the
        // channels as a side effect of decoding.
        ChangeSoundEffect(sound);
        music = Convert.ToBoolean(boolToInt & (tmpBit << 8));
        ChangeMusic(music);
    }

    // bool (c2p)
    public int BoolToInt()
    {
        // Adds each enabled flag's power of two, mirroring IntToBool. All nine on gives 511; only
        // privatechat and music gives 1 + 256 = 257. particle is not part of the mask and is sent
        // as its own field.
        int tmpInterValue = 1;
        int boolToInt = 0;
        if (privatechat == true)
        {
            boolToInt = boolToInt + tmpInterValue * 1;
        }
        if (guildchat == true)
        {
            boolToInt = boolToInt + tmpInterValue * 2;
        }
        if (worldchat == true)
        {
            boolToInt = boolToInt + tmpInterValue * 4;
        }
        if (pushtili == true)
        {
            boolToInt = boolToInt + tmpInterValue * 8;
        }
        if (pushqiyuan == true)
        {
            boolToInt = boolToInt + tmpInterValue * 16;
        }
        if (pushonline == true)
        {
            boolToInt = boolToInt + tmpInterValue * 32;
        }
        if (pushbao == true)
        {
            boolToInt = boolToInt + tmpInterValue * 64;
        }
        if (sound == true)
        {
            boolToInt = boolToInt + tmpInterValue * 128;
        }
        if (music == true)
        {
            boolToInt = boolToInt + tmpInterValue * 256;
        }
        return boolToInt;
    }

    /// <summary>
    /// Restores the defaults: particle 100, every flag on, no rename result and zero counters.
    /// PictureDictionary is reloaded from GameData.
    /// </summary>
    public void InitData()
    {
        PictureDictionary = GameData.Instance.SystemSettingPictureDictionary;
        particle = 100;
        music = true;
        sound = true;
        worldchat = true;
        guildchat = true;
        privatechat = true;
        pushtili = true;
        pushqiyuan = true;
        pushonline = true;
        pushbao = true;
        pushhoutai = true;
        Rename_result = false;
        GaimFee = 0;
        achievementCount = 0;
    }

    public void SyStemSettingSendData()
    {
        Packet p = new Packet();
        p.BeginPacket(int.Parse("37"));
        int sendSyStemSetting = BoolToInt();
        // With the defaults, this writes "setting:edit:100:511:" followed by
        // Leader.Instance.Avartor.
        p.writeString(string.Format("setting:edit:{0}:{1}:{2}", particle, sendSyStemSetting, Leader.Instance.Avartor));
        p.EndPacket();
        LNetManager.GetInstance().Send(p);
    }

    /// <summary>
    /// Uses the same packet id as the edit and rename sends; the three differ only in the text
    /// prefix after "setting:".
    /// </summary>
    public void SyStemSettingSendCdkey(string cdkey)
    {
        Packet p = new Packet();
        p.BeginPacket(int.Parse("37"));
        p.writeString("setting:cdkey:" + cdkey);
        p.EndPacket();
        LNetManager.GetInstance().Send(p);
    }

    public void SyStemSettingSendname(string name)
    {
        Packet p = new Packet();
        p.BeginPacket(int.Parse("37"));
        p.writeString("setting:rename:" + name);
        p.EndPacket();
        LNetManager.GetInstance().Send(p);
    }

    /// <summary>
    /// Music drives the background channel alone. ChangeSoundEffect drives the skill and UI
    /// channels together, so the two toggles never touch the same channel.
    /// </summary>
    public void ChangeMusic(bool IsStart)
    {
        if (IsStart == true)
        {
            Audio.AudioManager.Instance.StartAudio(Audio.AudioEnum.SoundChannelType.CHANNEL_BACKGROUND);
        }
        else
        {
            Audio.AudioManager.Instance.StopAudio(Audio.AudioEnum.SoundChannelType.CHANNEL_BACKGROUND);
        }
    }

    public void ChangeSoundEffect(bool IsStart)
    {
        if (IsStart == true)
        {
            Audio.AudioManager.Instance.StartAudio(Audio.AudioEnum.SoundChannelType.CHANNEL_SKILL);
            Audio.AudioManager.Instance.StartAudio(Audio.AudioEnum.SoundChannelType.CHANNEL_UI);
        }
        else
        {
            Audio.AudioManager.Instance.StopAudio(Audio.AudioEnum.SoundChannelType.CHANNEL_SKILL);
            Audio.AudioManager.Instance.StopAudio(Audio.AudioEnum.SoundChannelType.CHANNEL_UI); 
        }
    }
}
