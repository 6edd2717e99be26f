/*
 * Cycles a Text label through the assigned language entries every two seconds. When the
 * system-language event fires, it re-applies the current entry so the label follows the language
 * switch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogueExample : MonoBehaviour
{
    public Cyvotor_MultiLanguage[] languages;
    public Text text;
    private Cyvotor_MultiLanguage currentLanguage;
    IEnumerator Start()
    {
        for(int i =0; i < this.languages.Length; )
        {
            currentLanguage = this.languages[i];
            this.text.SetLanguage(currentLanguage.GetLanguage());

            yield return new WaitForSeconds(2f);
            // After the last entry, i becomes -1 and the i++ below brings it to 0; with three
            // entries the order is 0, 1, 2, 0, and so on.
            if(i == this.languages.Length-1)
            {
                i = -1;
            }
            i++;
        }

    }
    void OnEnable()
    {
        Cyvotor_MultiLanguage.onSystemLanguageChange += OnSystemLanguageChange;
    }

    void OnDisable()
    {
        Cyvotor_MultiLanguage.onSystemLanguageChange -= OnSystemLanguageChange;
    }

    void OnSystemLanguageChange(SystemLanguage systemLanguage)
    {
        // Stays null until Start's loop has shown its first entry.
        if (this.currentLanguage != null)
        {
            text.SetLanguage(currentLanguage.GetLanguage());
        }
    }
}
