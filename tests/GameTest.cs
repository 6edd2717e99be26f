using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time, each from a fresh world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        Cyvotor_MultiLanguage.systemLanguage = SystemLanguage.English;
    }

    /// <summary>Starts the game as the player does, with the Android side's switches, and loads a scene.</summary>
    protected static void Launch(int adSwitch = 1, int hbSwitch = 0, string scene = null)
    {
        Environment.SetEnvironmentVariable("AD_SWITCH", adSwitch.ToString());
        Environment.SetEnvironmentVariable("HB_SWITCH", hbSwitch.ToString());
        Player.Start();
        if (scene != null) Do("load " + scene, "wait 0.1");
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Player.Command(command);
    }

    protected static bool Active(string name) { return GameObject.Find(name).activeSelf; }
    protected static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
    protected static ExternalAndroidController Ext { get { return ExternalAndroidController.Inter; } }
    protected static List<string> Calls { get { return AndroidJavaObject.calls; } }
    protected static int Gold { get { return PlayerDataManager.inter.gold; } }
}
