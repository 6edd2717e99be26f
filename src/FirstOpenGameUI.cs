/*
 * Once the game is in its first-run window and the game type is GUANGGAOBAO, plays an ad when this
 * object starts.
 */
using UnityEngine;

public class FirstOpenGameUI : MonoBehaviour
{
    void Start()
    {
        if (ExternalAndroidController.Inter.FirstOpenGame && ExternalAndroidController.Inter.G_gameType == ExternalAndroidController.GameType.GUANGGAOBAO)
        {
            ExternalAndroidController.Inter.ObAd();
        }
    }
}
