/*
 * Maps string keys to multi-language entries held in a serialized list. Lookups by position or by
 * key walk that list in order, so an index from GetKeyID or from the keys array addresses the same
 * entry in GetLanguage and GetKey.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 多语言字库Pool:切换键值对查询语言
/// </summary>
public class Cyvotor_MultiLanguagePool : MonoBehaviour {

    /// <summary>
    /// 资料组:文字ID/语言
    /// </summary>
    [System.Serializable]
    public class LanguageData
    {
        /// <summary>
        /// Has no setter, only read-only getters, so an entry's values arrive through Unity
        /// serialization.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        private string m_key;
        [SerializeField]
        [HideInInspector]
        private Cyvotor_MultiLanguage m_language;
        public string key { get { return m_key; } }
        public Cyvotor_MultiLanguage language { get { return m_language; } }
    }
    [SerializeField]
    [HideInInspector]
    private List<LanguageData> m_languageDatas = new List<LanguageData>();

    /// <summary>
    /// 取得所有键值
    /// </summary>
    public string[] keys
    {
        get
        {
            // Copies keys in list order, so keys[i] pairs with GetLanguage(i); an empty list gives
            // an empty array.
            string[] keys = new string[this.m_languageDatas.Count];
            for (int i = 0; i < m_languageDatas.Count; i++)
            {
                keys[i] = m_languageDatas[i].key;
            }
            return keys;
        }
    }

    /// <summary>
    /// 取得资料(文字/大小)
    /// </summary>
    public Cyvotor_MultiLanguage GetLanguage(int index)
    {
        // An index at or past Count returns null instead of throwing.
        if (index < this.m_languageDatas.Count)
        {
            return this.m_languageDatas[index].language;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 取得资料(文字/大小)
    /// </summary>
    public Cyvotor_MultiLanguage GetLanguage(string key)
    {
        // Linear scan; when keys are duplicated, the first match wins.
        for (int i = 0; i < this.m_languageDatas.Count; i++)
        {
            if (key == this.m_languageDatas[i].key)
            {
                return this.m_languageDatas[i].language;
            }
        }
        return null;
    }

    /// <summary>
    /// 取得文字ID
    /// </summary>
    public int GetKeyID(string key)
    {
        for (int i = 0; i < this.m_languageDatas.Count; i++)
        {
            if (key == this.m_languageDatas[i].key)
            {
                return i;
            }
        }
        // -1 marks a key that is not in the list.
        return -1;
    }

    /// <summary>
    /// 取得文字ID字串
    /// </summary>
    public string GetKey(int index)
    {
        if(index < this.m_languageDatas.Count)
        {
            return this.m_languageDatas[index].key;
        }
        // An out-of-range index yields an empty string rather than null.
        return string.Empty;
    }
}
