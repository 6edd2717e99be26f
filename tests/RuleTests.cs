/*
 * Pins down the branches and edge cases the features depend on. It covers how the two switches map
 * to a game type and whether ads play, guards on the HeiBao count and UI types, misses in the
 * language pool, fallback in language choice, which channel plays a clip, and the duck's timed
 * state changes. Each test starts from the base class's reset and uses the same commands as
 * JobTests.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules, branches and error paths the jobs rest on.</summary>
public class RuleTests : GameTest
{
    [Theory]
    [InlineData(0, 0, ExternalAndroidController.GameType.SHENHEBAO, true)]
    [InlineData(1, 0, ExternalAndroidController.GameType.GUANGGAOBAO, true)]
    [InlineData(1, 1, ExternalAndroidController.GameType.HEIBAO, true)]
    [InlineData(0, 1, ExternalAndroidController.GameType.Default, false)]
    public void SwitchesSetTheGameTypeAndWhetherAdsPlay(int adSwitch, int hbSwitch, ExternalAndroidController.GameType type, bool adPlayed)
    {
        // ObAd is called straight after launch, and Contains also counts any PlayAd(0) from the
        // launch itself. Only (0, 1) gives Default and never records one.
        Launch(adSwitch, hbSwitch);
        Assert.Equal(type, Ext.G_gameType);
        Ext.ObAd();
        Assert.Equal(adPlayed, Calls.Contains("PlayAd(0)"));
    }

    [Fact]
    public void ReviewGameHasNoPushOrTimedAds()
    {
        // With both switches at 0 no Android call is recorded, not even hidePushAd, over 16 s of
        // game time.
        Launch(0, 0);
        Do("wait 16");
        Assert.Empty(Calls);
    }

    [Fact]
    public void FirstOpenOfAnotherSceneIsNotUsedUp()
    {
        Launch(scene: "Menu");
        // Unlike Level, Menu does not use up the first-open answer, so repeated queries stay true.
        Assert.True(Ext.GetOnFirstOpenScene(2));
        Assert.True(Ext.GetOnFirstOpenScene(2));
    }

    [Fact]
    public void NoRedEnvelopeGoldFromHBCount11()
    {
        Launch(1, 1, "Menu");
        // The count is written after launch and before claiming. At 11 there is no gold and no
        // PlayHb call, and GongCeAward opens instead.
        PlayerPrefs.SetInt("HeiBao", 11);
        Do("HbUi GetAword");
        Assert.Equal(0, Gold);
        Assert.True(Active("GongCeAward"));
        Assert.DoesNotContain(Calls, c => c.StartsWith("PlayHb"));
    }

    [Fact]
    public void CloseWinMovesFromItem0AndClosesItem3()
    {
        Launch(1, 1, "Menu");
        // From the opening GameAnn state, CloseWin moves to GongCeAward and keeps HbBg. Type 3
        // then shows DayOfGold and sends PlayAd(pause).
        Do("HbUi CloseWin");
        Assert.True(Active("GongCeAward") && Active("HbBg"));
        Do("HbUi SetHBUiType 3");
        Assert.True(Active("DayOfGold") && !Active("GongCeAward"));
        Assert.Equal("PlayAd(pause)", Calls.Last());
        Do("HbUi CloseWin");
        Assert.False(Active("DayOfGold") || Active("HbBg"));
    }

    [Fact]
    public void SetHBUiTypeCapsCloseAndUnknownTypes()
    {
        Launch(1, 1, "Menu");
        // At a count of 10, type 1 leaves GameAnn in place and does not open GongCeAward.
        PlayerPrefs.SetInt("HeiBao", 10);
        Do("HbUi SetHBUiType 1");
        Assert.True(Active("GameAnn") && !Active("GongCeAward"));
        PlayerPrefs.SetInt("HeiBao", 9);
        // An argument that is not a number, item9, leaves the panel as it was, and type 0 closes
        // GameAnn together with HbBg.
        Do("HbUi SetHBUiType item9");
        Assert.True(Active("GameAnn"));
        Do("HbUi SetHBUiType 0");
        Assert.False(Active("GameAnn") || Active("HbBg"));
    }

    [Fact]
    public void OutsideHeiBaoType3OnlySendsThePauseAd()
    {
        Launch(scene: "Menu");
        // With default switches, types 3 and 1 open no panel, and the pause ad is still the last
        // call.
        Do("HbUi SetHBUiType 3", "HbUi SetHBUiType 1");
        Assert.Equal("PlayAd(pause)", Calls.Last());
        Assert.False(Active("DayOfGold") || Active("GongCeAward") || Active("HbBg"));
    }

    [Fact]
    public void EventTriggerInReviewGameNeedsRestrict()
    {
        Launch(0, 0, "Menu");
        EventTirgger trigger = Get<EventTirgger>("Event");
        trigger.MessengObject = GameObject.Find("Tab");
        trigger.MessengName = "OnBtn";
        // With both switches at 0 and Restrict off, enabling sends nothing, so MainUI stays.
        Do("enable Event");
        Assert.True(Active("MainUI"));
        trigger.Restrict = true;
        // Event is toggled off and on so the enable runs again, now with Restrict set, and the
        // message hides MainUI.
        Do("disable Event", "enable Event");
        Assert.False(Active("MainUI"));
    }

    [Fact]
    public void PoolMissesGiveNullMinusOneAndEmpty()
    {
        Cyvotor_MultiLanguagePool pool = JobTests.Pool(new Cyvotor_MultiLanguage());
        // With a single entry, key0, both a missing key and index 1 miss.
        Assert.Null(pool.GetLanguage("none"));
        Assert.Equal(-1, pool.GetKeyID("none"));
        Assert.Null(pool.GetLanguage(1));
        Assert.Equal(string.Empty, pool.GetKey(1));
    }

    [Fact]
    public void LanguageFallsBackAndKeepsSize()
    {
        Cyvotor_MultiLanguage entry = new Cyvotor_MultiLanguage();
        // An entry with no languages gives null.
        Assert.Null(entry.GetLanguage());
        // Only a Chinese entry exists while the language is English, so it is still chosen. Its
        // font size of 0 leaves the existing 30.
        entry.languages.Add(new Cyvotor_Language(SystemLanguage.ChineseSimplified, "你好", 0));
        Text text = new GameObject().AddComponent<Text>();
        text.fontSize = 30;
        text.SetLanguage(entry.GetLanguage());
        Assert.Equal("你好", text.text);
        Assert.Equal(30, text.fontSize);
        // A null language leaves the current text unchanged.
        text.SetLanguage(null);
        Assert.Equal("你好", text.text);
    }

    [Fact]
    public void AudioSettingsDecideHowAClipPlays()
    {
        Launch(scene: "Menu");
        AudioClip otherMusic = AudioClip.Create("music2", 44100, 1, 44100, false), unset = AudioClip.Create("beep", 44100, 1, 44100, false);
        Cyvotor_AudioManager.inter.audioSettings.Add(new Cyvotor_AudioSetting { audioClip = otherMusic, isMusic = true });
        // Clips marked as music go to sources[0], so the later music2 replaces music. Coin and the
        // beep clip, which has no setting, go to sources[1].
        Do("Play_music Play", "Play_click Play", "Play_click Play", "Play_coin Play", "Play_coin Play");
        Cyvotor_AudioManager.inter.Play(otherMusic);
        Cyvotor_AudioManager.inter.Play(unset);
        AudioSource[] sources = GameObject.Find("AudioManager").GetComponents<AudioSource>();
        Assert.Equal("music2", sources[0].clip.name);
        Assert.Equal(new[] { "coin", "coin", "beep" }, sources[1].played.Select(c => c.name));
        // The second click, sent at the same moment, is dropped. After 0.6 s a new click plays
        // again.
        Assert.Single(sources[2].played);
        Do("wait 0.6", "Play_click Play");
        Assert.Equal(2, sources[2].played.Count);
    }

    [Fact]
    public void SoundSwitchFollowsAVolumeTurnedOffBefore()
    {
        Launch();
        // The volume is turned off before Menu loads, so the button must start on off, and one
        // press turns the volume back to 1.
        AudioListener.volume = 0f;
        Do("load Menu", "wait 0.1");
        Assert.Equal("off", Get<Image>("AudioBtn").sprite.name);
        Do("AudioBtn OnOpenAudio");
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void DuckFlipsFlyAndIdleEveryTwoSeconds()
    {
        Launch(scene: "Level");
        Animator animator = Get<Animator>("Duck");
        Do("wait 2");
        // After 2 s idleState has moved on from its starting 1 to 2 or 3.
        Assert.Contains(animator.GetInteger("idleState"), new[] { 2, 3 });
        // Once flying, flyState goes from 1 to 2 after 2 s and back to 1 after another 2 s.
        Do("Duck OnFlyState", "wait 2");
        Assert.Equal(2, animator.GetInteger("flyState"));
        Do("wait 2");
        Assert.Equal(1, animator.GetInteger("flyState"));
    }
}
