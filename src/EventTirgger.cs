/*
 * When enabled with eventname still "OnEnable", sends a configured message with one string
 * argument to another object. The message is skipped in the SHENHEBAO game type unless Restrict is
 * set.
 */
using UnityEngine;

public class EventTirgger : MonoBehaviour {
    public bool Restrict = false;
    public string eventname = "OnEnable";
    public GameObject MessengObject;
    public string MessengName;
    public string MessengPara;

    void OnEnable() {
        if (eventname == "OnEnable") {
            // G_gameType is worked out again from the Android switches on every read.
            if (ExternalAndroidController.Inter.G_gameType != ExternalAndroidController.GameType.SHENHEBAO || Restrict) {
                MessengObject.SendMessage(MessengName, MessengPara);
                Debug.Log("叮~发送消息");
            }
        }
    }
}
