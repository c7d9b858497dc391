using UnityEngine;

namespace Common.Managers
{
    /// <summary>
    /// Plays the music and the button click, each only while the player has it on; both switches
    /// are saved.
    /// </summary>
    public class MusicManager : Manager
    {
        private const string PREF_KEY = "manager.music.";

        public AudioSource musicSource;
        public AudioSource soundSource;
        public AudioClip buttonClickClip;

        public bool soundEnabled { get; private set; }
        public bool musicEnabled { get; private set; }

        protected override void Awake()
        {
            base.Awake();
            soundEnabled = PlayerPrefs.GetInt(PREF_KEY + "soundEnabled", 1) == 1;
            musicEnabled = PlayerPrefs.GetInt(PREF_KEY + "musicEnabled", 1) == 1;
        }

        public void ChangeSound()
        {
            soundEnabled = !soundEnabled;
            PlayerPrefs.SetInt(PREF_KEY + "soundEnabled", soundEnabled ? 1 : 0);
        }

        public void ChangeMusic()
        {
            musicEnabled = !musicEnabled;
            PlayerPrefs.SetInt(PREF_KEY + "musicEnabled", musicEnabled ? 1 : 0);
            if (!musicEnabled)
            {
                musicSource.Stop();
            }
            // Turning music back on resumes the last requested clip, if any was requested.
            else if (musicSource.clip != null)
            {
                musicSource.Play();
            }
        }

        /// <summary>
        /// The clip is kept on the music source even while music is off, so turning music on plays
        /// it.
        /// </summary>
        public void PlayMusic(AudioClip clip, float volume, float pitch)
        {
            musicSource.clip = clip;
            musicSource.volume = volume;
            musicSource.pitch = pitch;
            musicSource.loop = true;
            if (musicEnabled)
            {
                musicSource.Play();
            }
        }

        public void PlayButtonClick()
        {
            if (soundEnabled)
            {
                soundSource.PlayOneShot(buttonClickClip);
            }
        }
    }
}
