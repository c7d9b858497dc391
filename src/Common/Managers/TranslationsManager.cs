using System;
using System.Collections.Generic;
using UnityEngine;

namespace Common.Managers
{
    /// <summary>
    /// Holds the current language and the texts of Resources/translations.txt: a tab-separated
    /// table whose first line names the languages, then one line per key.
    /// </summary>
    public class TranslationsManager : Manager
    {
        private const string LANGUAGE_KEY = "game.language";

        public SystemLanguage currentLanguage;

        /// <summary>
        /// Raised after the current language changes.
        /// </summary>
        public event Action onLanguageChanged;

        // Column of each language, by lowercase language name.
        private Dictionary<string, int> languageColumns = new Dictionary<string, int>();
        // The cells of each key's line, by key.
        private Dictionary<string, string[]> texts = new Dictionary<string, string[]>();

        protected override void Awake()
        {
            base.Awake();
            // Stored by ChangeLanguageButton as the enum number.
            currentLanguage = (SystemLanguage)PlayerPrefs.GetInt(LANGUAGE_KEY, (int)SystemLanguage.English);
            LoadTexts();
        }

        public void UpdateCurrentLanguage(SystemLanguage language)
        {
            currentLanguage = language;
            if (onLanguageChanged != null)
            {
                onLanguageChanged();
            }
        }

        /// <summary>
        /// The key's text in the current language, or the key itself when there is none.
        /// </summary>
        public string Translate(string key)
        {
            string[] cells;
            int column;
            if (texts.TryGetValue(key, out cells) &&
                languageColumns.TryGetValue(currentLanguage.ToString().ToLowerInvariant(), out column) &&
                column < cells.Length)
            {
                return cells[column];
            }
            return key;
        }

        private void LoadTexts()
        {
            string[] lines = Resources.Load<TextAsset>("translations").text.Split('\n');
            string[] header = lines[0].TrimEnd('\r').Split('\t');
            for (int column = 1; column < header.Length; column++)
            {
                languageColumns[header[column].ToLowerInvariant()] = column;
            }
            for (int i = 1; i < lines.Length; i++)
            {
                string line = lines[i].TrimEnd('\r');
                if (line.Length > 0)
                {
                    string[] cells = line.Split('\t');
                    texts[cells[0]] = cells;
                }
            }
        }
    }
}
