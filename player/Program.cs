// The Unity player's part on this machine: sets the build-settings scenes, makes each scene's objects in code
// when it loads, runs frames and passes on typed commands (clicks and the Android side's messages).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives the game from standard input: Start builds the first scene, then each line read is one
/// command that either advances time in fixed frames or acts on objects and global settings.
/// </summary>
public static class Player
{
    /// <summary>
    /// Seconds of game time per frame; every frame the driver runs uses this length, so "wait 1"
    /// runs 10 frames.
    /// </summary>
    public const float FrameLength = 0.1f;
    /// <summary>
    /// Objects made by Make since the last Activate; each scene builder must end with Activate so
    /// the list is empty when the next scene starts.
    /// </summary>
    static readonly List<GameObject> loading = new List<GameObject>();

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Command(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
        }
    }

    /// <summary>Sets the build settings, loads the first scene and runs one frame.</summary>
    public static void Start()
    {
        // Build order sets the indices: 0 Start, 1 Menu, 2 Level; the "load" command finds a scene
        // by one of these names.
        SceneManager.SetBuildScenes(BuildScene("Start", StartScene), BuildScene("Menu", MenuScene), BuildScene("Level", LevelScene));
        SceneManager.LoadScene(0);
        Engine.Frame(FrameLength);
    }

    static KeyValuePair<string, Action> BuildScene(string name, Action load) { return new KeyValuePair<string, Action>(name, load); }

    static void StartScene()
    {
        Add<G_GameStart>(Make("GameStart"));
        Activate();
    }

    static void MenuScene()
    {
        GameObject audioButton = Make("AudioBtn");
        // The Image goes on first so AudioSwitch, whose ige field stays unset, finds it by
        // GetComponent in Start.
        Add<Image>(audioButton);
        // Index 0 is the sprite shown at full volume and index 1 the one shown when muted,
        // matching how AudioSwitch reads Switch.
        Add<AudioSwitch>(audioButton, "Switch", new[] { new Sprite { name = "on" }, new Sprite { name = "off" } });
        AudioClip[] clips = { Clip("music", 30), Clip("click", 0.5f), Clip("coin", 1) };
        // Music loops, click does not restart while it plays, and coin, with neither flag,
        // overlaps as a one-shot.
        Add<Cyvotor_AudioManager>(Make("AudioManager"), "audioSettings", new List<Cyvotor_AudioSetting> {
            new Cyvotor_AudioSetting { audioClip = clips[0], isMusic = true },
            new Cyvotor_AudioSetting { audioClip = clips[1], isOnlyOnePlay = true },
            new Cyvotor_AudioSetting { audioClip = clips[2] } });
        foreach (AudioClip clip in clips)
        {
            Add<Cyvotor_PlayAudio>(Make("Play_" + clip.name), "audioClip", clip);
        }
        GameObject dialogue = Make("Dialogue");
        // Add<Text> is evaluated as an argument, so Text is added before DialogueExample and that
        // instance is what the text field gets.
        Add<DialogueExample>(dialogue, "text", Add<Text>(dialogue), "languages", new[] { Entry("Hello", "你好"), Entry("Goodbye", "再见") });
        GameObject[] windows = { Make("GameAnn"), Make("GongCeAward"), Make("LoginAward"), Make("DayOfGold"), Make("HbBg") };
        GameObject hbUi = Make("HbUi");
        Add<HbUiManager>(hbUi, "GameAnn", windows[0], "GongCeAward", windows[1], "LoginAward", windows[2], "DayOfGold", windows[3], "HbBg", windows[4]);
        Add<VideoAdController>(Make("VideoAd"), "VideoAdWd", Make("VideoAdWd"), "Bg", Make("VideoAdBg"));
        Add<G_UITabSetting>(Make("Tab"), "MainUI", Make("MainUI"), "BackBtn", Make("BackBtn"));
        Add<G_LevelManager>(Make("LevelManager"));
        Add<DeleteAllPlayerPrefs>(Make("DeletePrefs"));
        Add<FirstOpenGameUI>(Make("FirstOpenUI"));
        GameObject trigger = Make("Event");
        // The Event object is the one passed to Activate below, so it stays inactive until an
        // "enable Event" command.
        Add<EventTirgger>(trigger, "MessengObject", hbUi, "MessengName", "SetHBUiType", "MessengPara", "2");
        Add<WithButtonAnimation>(Make("PulseBtn"));
        Activate(trigger);
    }

    static void LevelScene()
    {
        GameObject left = Make("LeftHandTarget"), right = Make("RightHandTarget");
        left.transform.position = new Vector3(-1, 1, 0);
        right.transform.position = new Vector3(1, 1, 0);
        GameObject duck = Make("Duck");
        Add<DuckAnimatorManager>(duck, "animator", Add<Animator>(duck));
        Add<AudioSource>(duck);
        Add<DuckAudioManager>(duck, "clips", new[] { Clip("quack", 0.5f), Clip("flap", 0.5f), Clip("splash", 1) });
        Add<TestIK>(duck, "leftHandTarget", left.transform, "rightHandTarget", right.transform);
        Activate();
    }

    /// <summary>
    /// The English entry comes first, so it is what GetLanguage falls back to when the current
    /// language has no entry; font sizes are 60 and 0.
    /// </summary>
    static Cyvotor_MultiLanguage Entry(string english, string chinese)
    {
        Cyvotor_MultiLanguage entry = new Cyvotor_MultiLanguage();
        entry.languages.Add(new Cyvotor_Language(SystemLanguage.English, english, 60));
        entry.languages.Add(new Cyvotor_Language(SystemLanguage.ChineseSimplified, chinese, 0));
        return entry;
    }

    /// <summary>
    /// Mono at 44100 Hz, so the sample count is seconds × 44100, e.g. 0.5 s gives 22050 samples;
    /// the int cast truncates any fraction.
    /// </summary>
    static AudioClip Clip(string name, float seconds) { return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false); }

    /// <summary>A scene object, inactive until the scene is built, so its serialized fields are set before Awake.</summary>
    static GameObject Make(string name)
    {
        GameObject g = new GameObject(name);
        g.SetActive(false);
        loading.Add(g);
        return g;
    }

    /// <summary>Adds a component and sets its serialized fields, given as name, value pairs.</summary>
    public static T Add<T>(GameObject g, params object[] fields) where T : Component, new()
    {
        T component = g.AddComponent<T>();
        // fields alternates name and value, e.g. ("audioClip", clip); an odd count makes fields[i
        // + 1] throw IndexOutOfRangeException.
        for (int i = 0; i < fields.Length; i += 2)
        {
            Set(component, (string)fields[i], fields[i + 1]);
        }
        return component;
    }

    public static void Set(object target, string field, object value)
    {
        // GetField searches instance fields of the runtime type, public or not; a misspelt name,
        // or a private field declared in a base class, gives null and SetValue then throws
        // NullReferenceException, while a value of the wrong type throws ArgumentException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>Activates the scene's objects in the order they were made, but those that start inactive.</summary>
    static void Activate(params GameObject[] inactive)
    {
        // Except keeps the order of loading, so objects wake in the order they were made; it also
        // drops duplicates.
        foreach (GameObject g in loading.Except(inactive))
        {
            g.SetActive(true);
        }
        loading.Clear();
    }

    public static void Command(string line)
    {
        // At most three words: target, argument, and the rest of the line kept whole, e.g.
        // "Dialogue Say hello world" gives Dialogue, Say and "hello world".
        string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string argument = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            case "wait":
                double seconds;
                if (!double.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) break;
                // Rounds up to whole frames: "wait 1" runs 10 and "wait 0.25" runs 3; the 1e-4
                // stops a quotient a hair above a whole number from adding a frame, and zero or
                // negative time runs none.
                for (int frames = (int)Math.Ceiling(seconds / FrameLength - 1e-4); frames > 0; frames--)
                {
                    Engine.Frame(FrameLength);
                }
                return;
            case "load":
                SceneManager.LoadScene(argument);
                return;
            case "enable":
            case "disable":
                GameObject g = GameObject.Find(argument);
                if (g == null) break;
                g.SetActive(words[0] == "enable");
                return;
            case "key":
                KeyCode key;
                // TryParse also accepts numeric strings such as "7", so IsDefined rejects numbers
                // that name no member.
                if (!Enum.TryParse(argument, out key) || !Enum.IsDefined(key)) break;
                Input.Press(key);
                // The press holds only until this frame ends, so GetKeyDown sees it in this one
                // frame.
                Engine.Frame(FrameLength);
                return;
            case "language":
                SystemLanguage language;
                if (!Enum.TryParse(argument, out language) || !Enum.IsDefined(language)) break;
                Cyvotor_MultiLanguage.systemLanguage = language;
                return;
            case "show":
                Show();
                return;
            default:
                // Any other first word names an object, e.g. "AudioBtn OnOpenAudio" calls
                // AudioSwitch.OnOpenAudio; no frame runs, so effects that need one wait for
                // "wait".
                GameObject target = GameObject.Find(words[0]);
                if (target == null || argument == null) break;
                target.SendMessage(argument, words.Length > 2 ? words[2] : null);
                return;
        }
        Console.WriteLine("unknown object, scene, key or value: " + line);
    }

    static void Show()
    {
        foreach (GameObject g in GameObject.all)
        {
            Console.WriteLine(g.name + (g.activeSelf ? "" : " (inactive)") + ": " + string.Join(" | ", g.GetComponents<Component>().Select(c => c.ToString())));
        }
        Console.WriteLine("volume=" + AudioListener.volume + " gameType=" + ExternalAndroidController.Inter.G_gameType + " gold=" + PlayerDataManager.inter.gold
            + " HeiBao=" + PlayerPrefs.GetInt("HeiBao") + " prefs=" + PlayerPrefs.Count);
    }
}
