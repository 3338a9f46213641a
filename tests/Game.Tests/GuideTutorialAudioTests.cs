using Audio;
using System.Collections.Generic;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

// The UI guide (GuideUIManager, the guideUI Lua, the uigroupguide / uiguide tables), stage 1001's battle tutorial
// (BattleTutorialController, TutorialManager, the stepgroupitem / stepitem / dialogueitem tables) and the settings'
// sound switches (SystemSettingModel on the AudioManager's channels), each started by the server as it does.
[Collection("game")]
public class GuideTutorialAudioTests
{
    private const string Line1 = "Monsters ahead! Stay close, I will show you how a hunter fights.";
    private const string Line2 = "Your hunters attack on their own. Here, take some energy!";
    private const string Line3 = "Energy full! Tap the hero's portrait to unleash the skill.";

    private readonly GameSession m_Game;

    public GuideTutorialAudioTests(GameSession game)
    {
        m_Game = game;
    }

    [Fact]
    public void TheServerOpensTheFirstGuideGroupWhoseMainMenuStepMovesOnWhenItsWidgetIsClicked()
    {
        // packet 42, update type 10: the guide group that opens
        m_Game.Push("42 byte:10 int:1");
        Assert.True(m_Game.RunUntil(() => ScreenText.Describe().Contains("[panel] GuideExplain | Tips: Tap Adventure"), 10), ScreenText.Describe());
        Assert.Equal("btn_adventure", GameObject.Find("GuideFinger").transform.parent.name);

        Assert.True(ScreenText.Touch("btn_adventure"));
        Assert.True(m_Game.RunUntil(() => ScreenText.Describe().Contains("[panel] GuideExplain | Tips: Pick the first stage."), 10), ScreenText.Describe());

        // a group that is not in the table ends the guide
        m_Game.Push("42 byte:10 int:0");
        Assert.True(m_Game.RunUntil(() => !ScreenText.Describe().Contains("GuideExplain"), 10), ScreenText.Describe());
    }

    [Fact]
    public void TheFirstStagesTutorialHoldsTheBattleOnEachLineUntilTheTouchItAsksFor()
    {
        // packet 49: the stage battle starts (MapStageMediator, the NewStageItem Lua), on stage 1001
        int from = m_Game.Screens.Count;
        m_Game.Push("49");
        Assert.True(m_Game.RunUntil(() => SceneManager.Instance.CurScene == Scenes.BattleSceneName, 30), "no battle");

        // group 1 (the 10 s timing): lines 1 and 2, each until a tap; group 2 (the hero's energy full, which line 2 fills
        // and the skill's charge alone does not reach first): line 3, until the hero's portrait is touched, and that tap
        // casts the hero's skill and spends its energy
        List<string> lines = new List<string>();
        while (lines.Count < 10 && m_Game.RunUntil(() => Line() != null || SceneManager.Instance.CurScene != Scenes.BattleSceneName, 60)
            && Line() != null && BattleApp.Instance != null)
        {
            lines.Add(Line());
            BaseSkill skill = Line() == Line3 ? UnitManager.GetInstance().GetUnitById(1001)[0].SkillComp.GetActiveSkill() : null;
            Assert.True(m_Game.RunUntil(() => BattleApp.Instance == null || BattleApp.Instance.IsPause && ScreenText.Touch(skill != null ? "Avatar_2" : "Content"), 30),
                ScreenText.Describe());
            RunFrames(3);
            Assert.True(skill == null || m_Game.RunUntil(() => !skill.IsActive, 2), "the tap on the portrait did not cast: " + ScreenText.Describe());
        }
        Assert.Equal(new[] { Line1, Line2, Line3 }, lines.Take(3));

        // the battle goes on to its end, the win screen, then back to the main screen
        Assert.True(m_Game.RunUntil(() => ScreenText.Describe().Contains("[panel] zhujiemian_2016") && GameApp.Instance.State == GameState.Lobby, 60),
            ScreenText.Describe());
        Assert.Contains(m_Game.Screens.Skip(from), s => s.Contains("[panel] zhandou_zhangjie_shengli"));
    }

    [Fact]
    public void TheSettingsMusicAndSoundSwitchesStopAndStartTheirChannels()
    {
        // the battle music, as BattleApp plays it
        Play(AudioEnum.SoundChannelType.CHANNEL_BACKGROUND, true);
        Assert.True(m_Game.RunUntil(() => Playing("CHANNEL_BACKGROUND") != null, 10), "no music");
        AudioSource music = Playing("CHANNEL_BACKGROUND");
        Assert.Equal("bgm_pve_1", music.clip.name);
        Assert.True(music.loop);
        float volume = music.volume;
        Assert.True(volume > 0f);

        // packet 55: particle, the switches (bit 7 sound, bit 8 music), fee, achievements. Music off, sound on:
        m_Game.Push("55 int:100 int:128 int:0 int:0");
        Assert.True(m_Game.RunUntil(() => Playing("CHANNEL_BACKGROUND") == null, 10), "the music still plays");
        Play(AudioEnum.SoundChannelType.CHANNEL_UI, false);
        Assert.True(m_Game.RunUntil(() => Playing("CHANNEL_UI") != null, 10), "no sound");

        // music on: its clip again, at its volume; sound off: the UI sound stops, a skill sound is refused
        m_Game.Push("55 int:100 int:256 int:0 int:0");
        Assert.True(m_Game.RunUntil(() => Playing("CHANNEL_BACKGROUND") != null, 10), "the music did not come back");
        Assert.Equal("bgm_pve_1", Playing("CHANNEL_BACKGROUND").clip.name);
        Assert.Equal(volume, Playing("CHANNEL_BACKGROUND").volume);
        Assert.Null(Playing("CHANNEL_UI"));
        Play(AudioEnum.SoundChannelType.CHANNEL_SKILL, false);
        RunFrames(3);
        Assert.Null(Playing("CHANNEL_SKILL"));

        // sound on again
        m_Game.Push("55 int:100 int:384 int:0 int:0");
        Assert.True(m_Game.RunUntil(() => SystemSettingModel.GetInstance().sound, 10), "the settings did not arrive");
        Play(AudioEnum.SoundChannelType.CHANNEL_SKILL, false);
        Assert.True(m_Game.RunUntil(() => Playing("CHANNEL_SKILL") != null, 10), "no skill sound");
    }

    private void RunFrames(int count)
    {
        int end = Time.frameCount + count;
        m_Game.RunUntil(() => Time.frameCount >= end, 5);
    }

    // The line the tutorial's dialogue frame shows, or null.
    private static string Line()
    {
        GameObject frame = GameObject.Find("UIRoot/DialogueFrame");
        return frame != null ? frame.transform.Find("Content").GetComponent<UILabel>().text : null;
    }

    // The only shipped clip, on that channel.
    private static void Play(AudioEnum.SoundChannelType channel, bool pausable)
    {
        GameTools.LoadAudio("bgm_pve_1", clip => AudioManager.Instance.PlaySoundEffect(clip, channel, 0, pausable));
    }

    // The source of that channel that plays, or null.
    private static AudioSource Playing(string channel)
    {
        foreach (AudioSource source in GameObject.Find("AudioManager/" + channel).GetComponentsInChildren<AudioSource>())
        {
            if (source.isPlaying)
            {
                return source;
            }
        }
        return null;
    }
}
