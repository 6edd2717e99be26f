/*
 * Runs one test for each game feature through the player's own entry point. A test launches with
 * the two Android switches, may load a scene, sends text commands and waits, then checks the
 * recorded Android calls, active objects, gold, prefs, audio and animator state. The base
 * constructor resets the engine and sets English before each test. Pool builds the language pool
 * that both this class and RuleTests use.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One short test for each thing the game does, started as the game starts it.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void StartReadsTheSwitchesAndStartsTracking()
    {
        // Both switches set to 1 should give the HEIBAO type, with the first-open flag raised and
        // hidePushAd sent during start.
        Launch(1, 1);
        Assert.Equal(ExternalAndroidController.GameType.HEIBAO, Ext.G_gameType);
        Assert.True(Ext.FirstOpenGame);
        Assert.Contains("hidePushAd()", Calls);
    }

    [Fact]
    public void FirstOpenLastsUntilOneSecondIntoLevel()
    {
        Launch(scene: "Level");
        // In Level the first query for scene 2 uses up the first-open answer, so a second query
        // gives false.
        Assert.True(Ext.GetOnFirstOpenScene(2));
        Assert.False(Ext.GetOnFirstOpenScene(2));
        // Launch already waited 0.1 s after the load, so these checks fall at 0.9 s (still first
        // open) and 1.2 s (cleared).
        Do("wait 0.8");
        Assert.True(Ext.FirstOpenGame);
        Do("wait 0.3");
        Assert.False(Ext.FirstOpenGame);
    }

    [Fact]
    public void PushAdShownOnlyInLevel()
    {
        Launch();
        Do("load Level", "wait 0.3");
        // Equal compares the whole list, so launch must record only hidePushAd and the Level load
        // only showPushAd, with nothing else within 0.3 s.
        Assert.Equal(new[] { "hidePushAd()", "showPushAd()" }, Calls);
        Do("load Start", "wait 0.3");
        Assert.Equal("hidePushAd()", Calls.Last());
    }

    [Fact]
    public void TimedAds()
    {
        Launch(1, 1);
        // Launch does not start this coroutine, so the test starts it by hand before letting 61 s
        // of game time pass.
        GameTimeController.Inter.StartCoroutine(GameTimeController.Inter.EveryVideoByTime());
        Do("wait 61");
        // Exact counts over 61 s: four PlayAd(0) and one showVideoAd. A change to either timer's
        // period breaks these numbers.
        Assert.Equal(4, Calls.Count(c => c == "PlayAd(0)"));
        Assert.Equal(1, Calls.Count(c => c == "showVideoAd()"));
    }

    [Fact]
    public void RunTimeCountsAndKeyTLogsIt()
    {
        Launch();
        Do("wait 2");
        // Launch without a scene waits nothing, so only the 2 s wait counts, within a tolerance of
        // 0.05 s either side.
        Assert.InRange(GameTimeController._Time, 1.95, 2.05);
        // Console output is captured so the T key's log line can be checked, and finally restores
        // it even when the command throws.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { Do("key T"); } finally { Console.SetOut(console); }
        Assert.Contains("运行时间", output.ToString());
    }

    [Fact]
    public void ChancesFollowTheirOddsAndANewDayCountsOnce()
    {
        string[] odds = { "odds0", "odds1", "odds2", "odds3" };
        Func<bool>[] chances = { () => Ext.ObOdds0, () => Ext.ObOdds1, () => Ext.ObOdds2, () => Ext.ObOdds3 };
        for (int i = 0; i < 4; i++)
        {
            // Player.Set writes the field by name, here odds0 to odds3 in turn. Odds of 10 must
            // pass and 0 must fail for the matching ObOdds getter.
            Player.Set(Ext, odds[i], 10);
            Assert.True(chances[i]());
            Player.Set(Ext, odds[i], 0);
            Assert.False(chances[i]());
        }
        Assert.True(Ext.OddsEvent(1f));
        Assert.False(Ext.OddsEvent(-0.1f));
        // 200 draws at odds 0 must all be false, so 0 has to be excluded outright and not only
        // unlikely.
        Assert.DoesNotContain(true, Enumerable.Range(0, 200).Select(i => Ext.OddsEvent(0f)));
        // The first isNewDay call reports a new day and a second call straight after reports none.
        Assert.True(ExternalAndroidController.isNewDay());
        Assert.False(ExternalAndroidController.isNewDay());
    }

    [Fact]
    public void RedEnvelopeChainGrantsGoldAndPayCodes()
    {
        Launch(1, 1, "Menu");
        Assert.True(Active("GameAnn"));
        // The first GetAword opens LoginAward and gives 2000 gold.
        Do("HbUi GetAword");
        Assert.True(Active("LoginAward"));
        Assert.Equal(2000, Gold);
        // Two more GetAword calls raise gold only from 2000 to 4000, while the HeiBao pref counts
        // all three calls and PlayHb runs for item1 to item3 in order.
        Do("HbUi GetAword", "HbUi GetAword");
        Assert.Equal(4000, Gold);
        Assert.Equal(3, PlayerPrefs.GetInt("HeiBao"));
        Assert.Equal(new[] { "PlayHb(item1)", "PlayHb(item2)", "PlayHb(item3)" }, Calls.Where(c => c.StartsWith("PlayHb")));
        Assert.False(Active("DayOfGold") || Active("HbBg"));
        Do("HbUi SetHBUiType 1");
        Assert.True(Active("GongCeAward"));
    }

    [Fact]
    public void VideoAdReward()
    {
        Launch(scene: "Menu");
        Do("VideoAd OnClickCoinLogo");
        // The coin logo opens the window together with its background, and closing hides both.
        Assert.True(Active("VideoAdWd") && Active("VideoAdBg"));
        Do("VideoAd OnClickCloseWd");
        Assert.False(Active("VideoAdWd") || Active("VideoAdBg"));
        Do("VideoAd OnClickCoinLogo", "VideoAd OnClickPlayAd");
        // PlayAd(1) must be the last call, and gold arrives only when ReturnWatchVideoAd comes
        // back from the ad.
        Assert.Equal("PlayAd(1)", Calls.Last());
        Do("VideoAd ReturnWatchVideoAd");
        Assert.Equal(1000, Gold);
        Assert.False(Active("VideoAdWd"));
    }

    [Fact]
    public void SoundSwitch()
    {
        Launch(scene: "Menu");
        Assert.Equal("on", Get<Image>("AudioBtn").sprite.name);
        // Each OnOpenAudio call switches the listener volume between 1 and 0 and the button sprite
        // between on and off.
        Do("AudioBtn OnOpenAudio");
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal("off", Get<Image>("AudioBtn").sprite.name);
        Do("AudioBtn OnOpenAudio");
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal("on", Get<Image>("AudioBtn").sprite.name);
    }

    [Fact]
    public void PlayAudioPlaysThroughTheAudioManager()
    {
        Launch(scene: "Menu");
        Do("Play_music Play");
        // The first AudioSource on AudioManager carries the music, which must loop and be playing.
        AudioSource music = GameObject.Find("AudioManager").GetComponents<AudioSource>()[0];
        Assert.Equal("music", music.clip.name);
        Assert.True(music.loop && music.isPlaying);
    }

    [Fact]
    public void DuckSound()
    {
        Launch(scene: "Level");
        Do("Duck PlayDuckAudio 1");
        // Single means exactly one clip was played on the Duck's source for argument 1.
        Assert.Equal("flap", Get<AudioSource>("Duck").played.Single().name);
    }

    [Fact]
    public void DuckAnimatorStates()
    {
        Launch(scene: "Level");
        Animator animator = Get<Animator>("Duck");
        Assert.Equal(1, animator.GetInteger("idleState"));
        Do("Duck OnFlyState", "Duck ToDeath");
        Assert.True(animator.GetBool("flystateIsOn") && animator.GetBool("isOnDeath"));
        Assert.Equal(1, animator.GetInteger("flyState"));
        Do("Duck OnRunState");
        // The run state is checked through the sum of flyState and idleState being 0.
        Assert.Equal(0, animator.GetInteger("flyState") + animator.GetInteger("idleState"));
    }

    [Fact]
    public void HandsFollowTheirTargets()
    {
        Launch(scene: "Level");
        Animator animator = Get<Animator>("Duck");
        Assert.Equal(-1f, animator.GetIKPosition(AvatarIKGoal.LeftHand).x);
        Assert.Equal(1f, animator.GetIKPosition(AvatarIKGoal.RightHand).x);
        // The product of the left position weight and the right rotation weight must come to 1.
        Assert.Equal(1f, animator.GetIKPositionWeight(AvatarIKGoal.LeftHand) * animator.GetIKRotationWeight(AvatarIKGoal.RightHand));
    }

    [Fact]
    public void LanguageAppliedAndSwitchRaised()
    {
        Cyvotor_MultiLanguage entry = new Cyvotor_MultiLanguage();
        entry.languages.Add(new Cyvotor_Language(SystemLanguage.English, "Hello", 40));
        entry.languages.Add(new Cyvotor_Language(SystemLanguage.ChineseSimplified, "你好", 50));
        Text text = new GameObject().AddComponent<Text>();
        SystemLanguage raised = SystemLanguage.English;
        Action<SystemLanguage> listener = l => raised = l;
        // The listener is removed again straight after the one change, so it sees only the switch
        // from English, which the base constructor set.
        Cyvotor_MultiLanguage.onSystemLanguageChange += listener;
        Cyvotor_MultiLanguage.systemLanguage = SystemLanguage.ChineseSimplified;
        Cyvotor_MultiLanguage.onSystemLanguageChange -= listener;
        // GetLanguage picks the Chinese entry, and SetLanguage applies both its text and its font
        // size of 50.
        text.SetLanguage(entry.GetLanguage());
        Assert.Equal(SystemLanguage.ChineseSimplified, raised);
        Assert.Equal("你好", text.text);
        Assert.Equal(50, text.fontSize);
    }

    [Fact]
    public void LanguagePoolLookups()
    {
        Cyvotor_MultiLanguage bye = new Cyvotor_MultiLanguage();
        Cyvotor_MultiLanguagePool pool = Pool(new Cyvotor_MultiLanguage(), bye);
        Assert.Equal(new[] { "key0", "key1" }, pool.keys);
        // Same checks reference identity, so lookups by index 1 and by key1 must return the very
        // object passed in.
        Assert.Same(bye, pool.GetLanguage(1));
        Assert.Same(bye, pool.GetLanguage("key1"));
        Assert.Equal(1, pool.GetKeyID("key1"));
        Assert.Equal("key0", pool.GetKey(0));
    }

    /// <summary>A pool with its serialized data set as the scene loader sets it: key0, key1, ...</summary>
    internal static Cyvotor_MultiLanguagePool Pool(params Cyvotor_MultiLanguage[] languages)
    {
        // The pool sits on a new GameObject, and its private list is filled by field name, so
        // renaming m_languageDatas, m_key or m_language breaks this helper.
        Cyvotor_MultiLanguagePool pool = new GameObject().AddComponent<Cyvotor_MultiLanguagePool>();
        // Keys follow list order: two languages give key0 and key1.
        Player.Set(pool, "m_languageDatas", languages.Select((language, i) =>
        {
            Cyvotor_MultiLanguagePool.LanguageData data = new Cyvotor_MultiLanguagePool.LanguageData();
            Player.Set(data, "m_key", "key" + i);
            Player.Set(data, "m_language", language);
            return data;
        }).ToList());
        return pool;
    }

    [Fact]
    public void DialogueTurnsWrapsAndFollowsTheLanguage()
    {
        Launch(scene: "Menu");
        Text text = Get<Text>("Dialogue");
        Assert.Equal("Hello", text.text);
        // The line changes every 2 s and wraps back to the first. The language command re-applies
        // the text at once, without waiting for the next turn.
        Do("wait 2");
        Assert.Equal("Goodbye", text.text);
        Do("wait 2");
        Assert.Equal("Hello", text.text);
        Do("language ChineseSimplified");
        Assert.Equal("你好", text.text);
    }

    [Fact]
    public void EventTriggerSendsItsMessage()
    {
        Launch(1, 1, "Menu");
        // Enabling Event in a HEIBAO Menu sends its message, which opens LoginAward.
        Do("enable Event");
        Assert.True(Active("LoginAward"));
    }

    [Fact]
    public void AllLevelsUnlocked()
    {
        Launch(scene: "Menu");
        Assert.Equal("True", PlayerPrefs.GetString("GameLevelManagerLevelUnlock:GroupID6LevelID19"));
        Assert.Equal("True", PlayerPrefs.GetString("HunterLevelsManagerLevelUnlock:GroupID0LevelID0"));
    }

    [Fact]
    public void TabAndBack()
    {
        Launch(scene: "Menu");
        Assert.False(Active("BackBtn"));
        // OnBtn hides MainUI and shows BackBtn, and OnBack reverses both.
        Do("Tab OnBtn");
        Assert.True(!Active("MainUI") && Active("BackBtn"));
        Do("Tab OnBack");
        Assert.True(Active("MainUI") && !Active("BackBtn"));
    }

    [Fact]
    public void ClearSavedData()
    {
        Launch(scene: "Menu");
        Do("DeletePrefs DeleteAllData");
        // After DeleteAllData the prefs must hold no entries at all.
        Assert.Equal(0, PlayerPrefs.Count);
    }

    [Fact]
    public void ButtonPulses()
    {
        Launch(scene: "Menu");
        Transform button = GameObject.Find("PulseBtn").transform;
        // Counting the 0.1 s from Launch, the checks fall at 0.5 s (1), 2.1 s (0.5), 3.7 s (1
        // again) and 4.7 s (between 0.6 and 0.99).
        Do("wait 0.4");
        Assert.Equal(1f, button.localScale.x);
        Do("wait 1.6");
        Assert.Equal(0.5f, button.localScale.x, 3);
        Do("wait 1.6");
        Assert.Equal(1f, button.localScale.x, 3);
        Do("wait 1");
        Assert.InRange(button.localScale.x, 0.6f, 0.99f);
    }

    [Fact]
    public void FirstOpenOfAnAdGameAsksForAnAd()
    {
        Launch(scene: "Menu");
        // Default switches (1, 0) give an ad game, and opening Menu first must ask for PlayAd(0).
        Assert.Contains("PlayAd(0)", Calls);
    }
}
