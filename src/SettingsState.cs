/*
 * Settings state that links the sound and music buttons to MusicManager. Awake seeds each
 * CustomToggle from the current enabled flags, then makes clicks call ChangeSound or ChangeMusic;
 * the toggles are not set again here after that.
 */
using Common.Managers;
using UnityEngine;
using UnityEngine.UI;

public class SettingsState : CommonState
{
    public Button soundButton;
    private CustomToggle soundToggle;
    public Button musicButton;
    private CustomToggle musicToggle;

    private MusicManager musicManager;

    private void Awake()
    {
        musicManager = Manager.Get<MusicManager>();

        soundToggle = soundButton.GetComponent<CustomToggle>();
        musicToggle = musicButton.GetComponent<CustomToggle>();

        soundToggle.isOn = musicManager.soundEnabled;
        musicToggle.isOn = musicManager.musicEnabled;

        soundButton.onClick.AddListener(() => { musicManager.ChangeSound(); });
        musicButton.onClick.AddListener(() => { musicManager.ChangeMusic(); });
    }
}
