/*
 * Extension that copies a language entry's text onto a UI Text, and its font size when that size
 * is positive; a null text or null entry does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public static class Cyvotor_MultiLanguageTools
{
    /// <summary>
    /// 切换指定的UI文字组件语言
    /// </summary>
    public static void SetLanguage(this Text text, Cyvotor_Language language)
    {
        if (text != null && language != null)
        {
            text.text = language.languageText;
            if (language.fontSize > 0)
            {
                text.fontSize = language.fontSize;
            }
        }
    }
}
