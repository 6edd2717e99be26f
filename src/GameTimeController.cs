/*
 * Lazily created persistent singleton that adds Time.deltaTime into a static total each frame.
 * When Init runs in the GUANGGAOBAO or HEIBAO type, it also requests an ad every fifteen seconds
 * through ExternalAndroidController. EveryVideoByTime is public and runs only when a caller starts
 * it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameTimeController : MonoBehaviour
{
    private static GameTimeController inter = null;
    /// <summary>
    /// 接口
    /// </summary>
    public static GameTimeController Inter {
        get {
            if (inter == null) {
                GameObject g = new GameObject();
                g.name = "GameTimeController";
                g.AddComponent<GameTimeController>();
                GameObject.DontDestroyOnLoad(g);
                inter = g.GetComponent<GameTimeController>();
            }
            return inter;
        }
    }
    /// <summary>
    /// 静态接口
    /// </summary>
    private static double time;
    public static double _Time {
        get {
            return time;
        }
    }
    public void Init() {
        // Resets the total, and each call in a qualifying type starts another fifteen-second
        // timer.
        time = 0;
        if (ExternalAndroidController.Inter.G_gameType == ExternalAndroidController.GameType.GUANGGAOBAO || ExternalAndroidController.Inter.G_gameType == ExternalAndroidController.GameType.HEIBAO) {
            StartCoroutine(EveryAdTim15s());
            Debug.Log("Unity===计时广告开启");
        }
    }
    private void Update() {
        if (Input.GetKeyDown(KeyCode.T)) {
            Debug.Log("运行时间：" + time);
        }
        // Static, so it can be read through _Time without an instance; it counts scaled time only
        // while this object's Update runs.
        time += Time.deltaTime;
    }
    /// <summary>
    /// 每15s广告
    /// </summary>
    /// <returns></returns>
    public IEnumerator EveryAdTim15s() {
        for (float i = 0; ; i += Time.deltaTime) {
            yield return null;
            // i holds the deltaTime of earlier frames, so the ad fires on the first frame at or
            // past 15 s; resetting to 0 drops the overshoot.
            if (i >= 15) {
                i = 0;
                ExternalAndroidController.Inter.ObAd();
            }
        }
    }
    /// <summary>
    /// 每60s视频广告
    /// </summary>
    /// <returns></returns>
    public IEnumerator EveryVideoByTime() {
        for (float i = 0; ; i += Time.deltaTime) {
            yield return null;
            // Same pattern as the ad timer at sixty seconds; OBSP needs the Java activity to be
            // set.
            if (i >= 60) {
                ExternalAndroidController.Inter.OBSP();
                i = 0;
            }
        }
    }
}
