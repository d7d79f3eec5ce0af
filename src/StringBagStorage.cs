using System.Collections.Generic;
using UnityEngine;
using PelbeLor.Library.Data;
using PelbeLor.Library.Language;

/// <summary>
/// Strings of every shipped language, keyed by language name; GetString reads the chosen one.
/// </summary>
public class StringBagStorage
{
    private const string m_kLanguageKey = "language";

    private PList m_plist;
    private PList m_strings;

    public StringBagStorage(PList plist)
    {
        m_plist = plist;
        ChangeLanguage((LanguageType)PlayerPrefs.GetInt(m_kLanguageKey, (int)LanguageType.kEnglish));
    }

    public void ChangeLanguage(LanguageType language)
    {
        m_strings = (PList)m_plist[language.ToString()];
        PlayerPrefs.SetInt(m_kLanguageKey, (int)language);
    }

    /// <summary>
    /// An unknown key gives the key back.
    /// </summary>
    public string GetString(string key)
    {
        return m_strings.Keys.Contains(key) ? (string)m_strings[key] : key;
    }

    public string GetString(string key, params object[] args)
    {
        return string.Format(GetString(key), args);
    }
}
