/*
 * Holds one text's versions, one per language, and a current language shared by every instance.
 * GetLanguage matches that current language, falling back to the first entry; setting
 * systemLanguage to a new value fires onSystemLanguageChange, while setting the same value does
 * nothing.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 多语言资料组:每种语言一笔(类型/文字/字体大小)
/// </summary>
[System.Serializable]
public class Cyvotor_MultiLanguage
{
    /// <summary>
    /// 切换语言时通知
    /// </summary>
    public static event System.Action<SystemLanguage> onSystemLanguageChange;
    /// <summary>
    /// Starts from the device language, read once when the class is first used.
    /// </summary>
    private static SystemLanguage m_systemLanguage = Application.systemLanguage;

    public List<Cyvotor_Language> languages = new List<Cyvotor_Language>();

    /// <summary>
    /// 当前语言:设为另一种语言时发出onSystemLanguageChange
    /// </summary>
    public static SystemLanguage systemLanguage
    {
        get { return m_systemLanguage; }
        set
        {
            if (m_systemLanguage != value)
            {
                m_systemLanguage = value;
                if (onSystemLanguageChange != null)
                {
                    onSystemLanguageChange(value);
                }
            }
        }
    }

    /// <summary>
    /// 取得当前语言的资料,没有时取第一笔,一笔都没有时为null
    /// </summary>
    public Cyvotor_Language GetLanguage()
    {
        if (this.languages.Count == 0)
        {
            return null;
        }
        Cyvotor_Language language = this.languages.Find(l => l.systemLanguage == systemLanguage);
        return language != null ? language : this.languages[0];
    }
}
