/*
 * On its first frame, calls Init on ExternalAndroidController and then on GameTimeController.
 */
using UnityEngine;

/// <summary>
/// 第一个场景的启动项
/// </summary>
public class G_GameStart : MonoBehaviour
{
    void Start()
    {
        ExternalAndroidController.Inter.Init();
        GameTimeController.Inter.Init();
    }
}
