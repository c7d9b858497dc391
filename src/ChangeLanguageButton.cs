/*
 * Cycles the game's language backward or forward on each click of the attached Button. It skips
 * any SystemLanguage whose lowercase name is not in the model's available-language list. The click
 * handler first reads the translation manager's current language, then steps through
 * SystemLanguage values by position, recursing until it finds an available one. It then saves the
 * chosen value to PlayerPrefs and tells the translation manager to switch.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Managers;
using Common.Waterfall;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ChangeLanguageButton : MonoBehaviour
{
    public enum ButtonAction { PREV_LANGUAGE, NEXT_LANGUAGE }
    public ButtonAction buttonAction;

    private Button button;
    private List<string> availableLanguages = new List<string>();
    private TranslationsManager translationsManager;
    private int currentLanguageIndex;
    /// <summary>
    /// Refreshed from the translation manager on every click, so a language change made elsewhere
    /// is picked up before stepping.
    /// </summary>
    private SystemLanguage currentLanguage;

    private void Awake() {
        translationsManager = Manager.Get<TranslationsManager>();
        button = GetComponent<Button>();
        button.onClick.AddListener(() =>
        {
            currentLanguage = translationsManager.currentLanguage;
            switch (buttonAction) {
                case ButtonAction.PREV_LANGUAGE:
                    SetPrevLanguage();
                    break;
                case ButtonAction.NEXT_LANGUAGE:
                    SetNextLanguage();
                    break;
            }
        });
        // Entries are compared against lowercase enum names, so SystemLanguage.English is looked
        // up as "english".
        this.availableLanguages = Manager.Get<ModelManager>().translationSettings.GetAvailableLanguages().ToList();
    }

    private void SetPrevLanguage()
    {
        var values = System.Enum.GetValues(typeof(SystemLanguage)).Length;

        // C# % keeps the sign of the dividend, so stepping back from value 0 gives -1 % n = -1,
        // and adding n below yields n - 1, wrapping to the last position.
        int newLanguageNumeric = ((int)currentLanguage - 1) % values;
        if (newLanguageNumeric < 0) {
            newLanguageNumeric += values;
        }
        currentLanguage = (SystemLanguage)newLanguageNumeric;
        string currentLanguageAsString = currentLanguage.ToString().ToLowerInvariant();
        if (!availableLanguages.Contains(currentLanguageAsString)) {
            SetPrevLanguage();
            return;
        }

        this.currentLanguageIndex = newLanguageNumeric;
        // Stores the enum's numeric value, not a position within availableLanguages.
        PlayerPrefs.SetInt("game.language", this.currentLanguageIndex);
        translationsManager.UpdateCurrentLanguage(currentLanguage);
    }

    private void SetNextLanguage()
    {
        var values = System.Enum.GetValues(typeof(SystemLanguage)).Length;

        // Stepping forward from position n - 1 gives n % n = 0, wrapping back to the first value.
        int newLanguageNumeric = ((int)currentLanguage + 1) % values;
        
        currentLanguage = (SystemLanguage)newLanguageNumeric;
        string currentLanguageAsString = currentLanguage.ToString().ToLowerInvariant();
        if (!availableLanguages.Contains(currentLanguageAsString)) {
            SetNextLanguage();
            return;
        }

        this.currentLanguageIndex = newLanguageNumeric;
        PlayerPrefs.SetInt("game.language", this.currentLanguageIndex);
        translationsManager.UpdateCurrentLanguage(currentLanguage);
    }
}
