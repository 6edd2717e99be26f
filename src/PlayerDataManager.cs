/*
 * Keeps the gold count in PlayerPrefs under "Gold", through a single shared instance; an unset key
 * reads as 0.
 */
using UnityEngine;

/// <summary>
/// 玩家资料:金币存在PlayerPrefs
/// </summary>
public class PlayerDataManager
{
    public static readonly PlayerDataManager inter = new PlayerDataManager();

    public int gold {
        get {
            return PlayerPrefs.GetInt("Gold");
        }
        set {
            PlayerPrefs.SetInt("Gold", value);
        }
    }
}
