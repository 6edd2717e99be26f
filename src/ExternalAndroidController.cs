/*
 * Lazily created persistent singleton that bridges Unity and the current Android activity. Init
 * gets the activity through JNI, reads ad and Hb switch integers from it, and starts coroutines
 * that track the first run and show or hide push ads around the Level scene. G_gameType maps the
 * two switches to a GameType that other scripts check before showing ads. Ad, video, push-ad and
 * Hb requests go to static Java methods on the activity, while PlayerPrefs keeps the claimed Hb
 * count and a list of seen days.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 游戏内内部启动项
/// </summary>
public class ExternalAndroidController : MonoBehaviour
{
    public enum GameType
    {
        Default,
        SHENHEBAO,
        GUANGGAOBAO,
        HEIBAO,
    }

    private string CompanyName;
    private string ProductName;
    private static ExternalAndroidController inter = null;
    /// <summary>
    /// Null until AndroidSingle succeeds; ObAd and ObHb skip their Java call while it is null.
    /// </summary>
    [HideInInspector] public static AndroidJavaObject s_jo = null;

    /// <summary>
    /// 下一役是否是新的开始
    /// </summary>
    [HideInInspector]
    public bool m_isNextCycle;

    #region --KEY--
    /// <summary>
    /// 当前类型(默认状态（不显示任何东西）)
    /// </summary>
    private GameType gameType = GameType.Default;
    /// <summary>
    /// Defaults to 0 until Init reads it from Java.
    /// </summary>
    private int HbSwitch;

    private const string SceneName = "Level";

    [SerializeField]
    private int odds0 = 2;

    [SerializeField]
    private int odds1 = 1;

    [SerializeField]
    private int odds2 = 2;

    [SerializeField]
    private int odds3 = 3;

    /// <summary>
    /// 广告开关
    /// </summary>
    private int AdSwitch = 1;
    public bool FirstOpenGame = false;
    /// <summary>
    /// One flag per build scene, filled by Init and cleared by GetOnFirstOpenScene.
    /// </summary>
    public List<bool> OnFirstOpenScenes = new List<bool>();
    /// <summary>
    /// 当前红包奖励的支付编号
    /// </summary>
    public ItemId M_PayCode;
    #endregion

    /// <summary>
    /// 借口给外部调用
    /// </summary>
    public static ExternalAndroidController Inter {
        // The first access creates a named GameObject kept across scene loads; later reads return
        // the cached component.
        get {
            if (inter == null) {
                GameObject g = new GameObject();
                g.name = "ExternalAndroidController";
                g.AddComponent<ExternalAndroidController>();
                GameObject.DontDestroyOnLoad(g);
                inter = g.GetComponent<ExternalAndroidController>();
            }
            return inter;
        }
    }
    /// <summary>
    /// 0:不开启游戏内容  1：开启
    /// </summary>
    public GameType G_gameType {
        // Only three switch pairs assign gameType; AdSwitch 0 with HbSwitch 1, or any other
        // values, keep the last stored result, which starts as Default.
        get {
            if (GetAdSwitch == 0 && GetHbSwitch == 0) {
                gameType = GameType.SHENHEBAO;
            }
            if (GetAdSwitch == 1 && GetHbSwitch == 0) {
                gameType = GameType.GUANGGAOBAO;
            }
            if (GetAdSwitch == 1 && GetHbSwitch == 1) {
                gameType = GameType.HEIBAO;
            }
            return gameType;
        }
    }
    /// <summary>
    /// 是否生成广告红包
    /// </summary>
    [HideInInspector]
    public bool ObOdds0 {
        get {
            // Integer Random.Range excludes its maximum, so the draw is 1 to 10; with odds0 at 2
            // it passes on 1 or 2, a 2-in-10 chance.
            return UnityEngine.Random.Range(1, 11) <= odds0;
        }
    }
    [HideInInspector]
    public bool ObOdds1 {
        get {
            return UnityEngine.Random.Range(1, 11) <= odds1;
        }
    }
    [HideInInspector]
    public bool ObOdds2 {
        get {
            return UnityEngine.Random.Range(1, 11) <= odds2;
        }
    }
    [HideInInspector]
    public bool ObOdds3 {
        get {
            return UnityEngine.Random.Range(1, 11) <= odds3;
        }
    }

    public int SetAdSwitch {
        set {
            AdSwitch = value;
        }
    }

    public int GetAdSwitch {
        get {
            return AdSwitch;
        }
    }

    public int SetHbSwitch {
        set {
            HbSwitch = value;
        }
    }

    public int GetHbSwitch {
        get {
            return HbSwitch;
        }
    }

    /// <summary>
    /// 已领红包数(存档HeiBao)
    /// </summary>
    public int HBCount {
        get {
            // Returns 0 when the key has never been saved.
            return PlayerPrefs.GetInt("HeiBao");
        }
        set {
            PlayerPrefs.SetInt("HeiBao", value);
        }
    }

    /// <summary>
    /// 启动模式的开关
    /// </summary>
    public void Init() {
        //重置第一次启动
        for (int i = 0; i < SceneManager.sceneCountInBuildSettings; i++) {
            // Entries are appended in build order, so list indices match scene build indices.
            OnFirstOpenScenes.Add(true);
        }
        //初始化
        AndroidSingle();
        // If the activity could not be obtained, Init stops here, leaving the switches at their
        // defaults and starting no coroutines.
        if (s_jo == null) {
            return;
        }
        // The switches are read before the checks below so G_gameType reflects the Java values.
        SetAdSwitch = s_jo.CallStatic<int>("AdSwitch", string.Empty);
        Debug.Log("=========AdSwitch:广告内容开关" + AdSwitch);
        SetHbSwitch = s_jo.CallStatic<int>("HbSwitch", string.Empty);
        Debug.Log("=========HbSwitch:广告内容开关" + HbSwitch);
        Debug.Log("Unity====开关值_ AD：" + GetAdSwitch + "；HB：" + GetHbSwitch);

        StartCoroutine(TestFirstOpen());

        if (G_gameType != GameType.SHENHEBAO) {
            //开启内推广告
            StartCoroutine(NTController());
        }
        PlayerPrefs.SetString("IsWatchRewardVideoAd", "false");
    }

    /// <summary>
    /// 進入Level場景時FirstOpenGame為false
    /// </summary>
    /// <returns></returns>
    IEnumerator TestFirstOpen() {
        FirstOpenGame = true;
        for (float i = 0; ; i += Time.deltaTime) {
            yield return 0;
            if (SceneManager.GetActiveScene().name == SceneName) {
                break;
            }
        }
        // FirstOpenGame stays true for one more second after Level loads, so scripts starting in
        // that scene can still see it.
        yield return new WaitForSeconds(1);
        FirstOpenGame = false;
        Debug.Log(SceneManager.GetActiveScene().name + "===第一次运行完毕===");
    }

    /// <summary>
    /// 进入Level关卡场景时，启动关闭内推
    /// </summary>
    /// <returns></returns>
    IEnumerator NTController() {
        // isOn means "last seen outside Level": leaving Level calls CLNT once and entering it
        // calls OBNT once, checked every 0.2 s. Starting inside Level calls neither.
        bool isOn = false;
        for (float i = 0; ; i += Time.deltaTime) {
            if (SceneManager.GetActiveScene().name == SceneName) {
                if (isOn) {
                    OBNT();
                }
                isOn = false;
            }
            else {
                if (!isOn) {
                    CLNT();
                }
                isOn = true;
            }
            yield return new WaitForSeconds(0.2f);
        }
    }
    /// <summary>
    /// 观看视频广告
    /// </summary>
    public void ObAd() {
        if (s_jo == null) {
            return;
        }
        // With AdSwitch 1 the call always goes through; with AdSwitch 0 it goes through only when
        // the stored type is SHENHEBAO.
        if (GetAdSwitch == 1 || G_gameType == GameType.SHENHEBAO) {
            Debug.Log("=========广告内容开启");
            s_jo.CallStatic("PlayAd", "0");
        }
    }
    /// <summary>
    /// Same gate as ObAd, but passes n to PlayAd instead of "0".
    /// </summary>
    public void ObAd(string n) {
        if (s_jo == null) {
            return;
        }
        if (GetAdSwitch == 1 || G_gameType == GameType.SHENHEBAO) {
            Debug.Log("=========广告内容开启");
            s_jo.CallStatic("PlayAd", n);
        }
    }
    /// <summary>
    /// 领取红包:计数并把支付编号传给安卓
    /// </summary>
    public void ObHb() {
        // The count is saved before the null check, so it grows even when no Java call is made.
        HBCount++;
        if (s_jo == null) {
            return;
        }
        // M_PayCode is sent as its ToString text.
        s_jo.CallStatic("PlayHb", M_PayCode.ToString());
    }
    /// <summary>
    /// 展示视频广告
    /// </summary>
    public void OBSP() {
        Debug.Log("Unity=======展示视频广告");
        // Requires s_jo to have been set by AndroidSingle, as there is no null check here.
        s_jo.CallStatic("showVideoAd");
    }
    /// <summary>
    /// 展示内推
    /// </summary>
    public void OBNT() {
        Debug.Log("Unity展示内推");
        s_jo.CallStatic("showPushAd");
    }
    /// <summary>
    /// 不展示内推
    /// </summary>
    public void CLNT() {
        Debug.Log("Unity关闭内推");
        s_jo.CallStatic("hidePushAd");
    }
    /// <summary>
    /// 是否是新的一天
    /// </summary>
    /// <returns></returns>
    public static bool isNewDay() {
        // Today's ToLongDateString text, in the current culture's format, is appended after a '/'
        // to AllDay. The first call on a date returns true; later calls that day return false.
        if (!PlayerPrefs.GetString("AllDay").Contains(System.DateTime.Now.ToLongDateString())) {
            string str = PlayerPrefs.GetString("AllDay");
            PlayerPrefs.SetString("AllDay", str + '/' + System.DateTime.Now.ToLongDateString());
            return true;
        }
        else {
            return false;
        }
    }
    //计数事件是否是首次进入场景
    public bool GetOnFirstOpenScene(int Count) {
        // The flag is used up only when Count is the active scene's build index; any other index
        // is reported unchanged. Count must be below the list size that Init fills.
        if (Count == SceneManager.GetActiveScene().buildIndex) {
            if (OnFirstOpenScenes[Count]) {
                OnFirstOpenScenes[Count] = false;
                Debug.Log("Unity==场景首次运行");
                return true;
            }
            else {
                Debug.Log("Unity==场景场景已经运行");
                return false;
            }
        }
        else {
            Debug.Log("Unity==场景编号不匹配");
            return OnFirstOpenScenes[Count];
        }
    }
    /// <summary>
    /// 概率事件
    /// </summary>
    /// <returns></returns>
    public bool OddsEvent(float odds) {
        // odds is a fraction: 0.3 becomes 3 and passes when the 1-10 draw is 3 or less, a 30%
        // chance. A value of 1 or more always passes and 0 never does.
        int index = UnityEngine.Random.Range(1, 11);
        odds *= 10;

        if (odds >= index) {
            return true;
        }
        return false;
    }
    ////////////////////////////////////////////
    public void AndroidSingle() {
        if (s_jo == null) {
            // Fetches UnityPlayer.currentActivity once; later calls reuse the cached object.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            s_jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (s_jo == null) {
                Debug.LogError("get static object fail***");
            }
            else {
                Debug.Log("jni init finish");
            }
        }
    }

}
