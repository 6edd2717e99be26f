/*
 * Wipes every saved PlayerPrefs value, both when the component is reset and from its context menu.
 */
using UnityEngine;

public class DeleteAllPlayerPrefs : MonoBehaviour {
    void Reset() {
        PlayerPrefs.DeleteAll();
    }

    [ContextMenu("清空数据")]
    public void DeleteAllData() {
        PlayerPrefs.DeleteAll();
    }
}
