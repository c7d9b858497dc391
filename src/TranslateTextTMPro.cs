using System;
using System.Collections.Generic;
using Common.Managers;
using TMPro;
using UnityEngine;

/// <summary>
/// Shows the translation of translationKey on this object's TMP text, passed through the visitors
/// in the order they were added; refreshes when enabled and when the language changes.
/// </summary>
public class TranslateTextTMPro : MonoBehaviour
{
    public string translationKey;

    private List<Func<string, string>> visitors = new List<Func<string, string>>();

    public void AddVisitor(Func<string, string> visitor)
    {
        visitors.Add(visitor);
    }

    public void ForceRefresh()
    {
        if (string.IsNullOrEmpty(translationKey))
        {
            return;
        }
        string text = Manager.Get<TranslationsManager>().Translate(translationKey);
        foreach (Func<string, string> visitor in visitors)
        {
            text = visitor(text);
        }
        GetComponent<TMP_Text>().text = text;
    }

    private void OnEnable()
    {
        Manager.Get<TranslationsManager>().onLanguageChanged += ForceRefresh;
        ForceRefresh();
    }

    private void OnDisable()
    {
        Manager.Get<TranslationsManager>().onLanguageChanged -= ForceRefresh;
    }
}
