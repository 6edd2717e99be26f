/*
 * Serializable record of one language's text and font size, which the Text extension applies to
 * set a label's content and size.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 多语言资料:类型/文字/字体大小
/// </summary>
[System.Serializable]
public class Cyvotor_Language
{
    public SystemLanguage systemLanguage = SystemLanguage.English;
    public string languageText = string.Empty;
    public int fontSize = 60;

    /// <summary>
    /// Repeats the field defaults so that objects built in code match serialized ones.
    /// </summary>
    public Cyvotor_Language()
    {
        this.systemLanguage = SystemLanguage.English;
        this.languageText = string.Empty;
        this.fontSize = 60;
    }

    public Cyvotor_Language(SystemLanguage language, string text, int size)
    {
        this.systemLanguage = language;
        this.languageText = text;
        this.fontSize = size;
    }
}
