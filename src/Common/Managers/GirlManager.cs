using UnityEngine;

namespace Common.Managers
{
    /// <summary>
    /// The girl's name, chosen head, outfit and unlocked outfit parts, with the outfit presets of
    /// each girl type ([body, shorts, shoes]). Outfit indexes wrap within the number of outfits of
    /// their part, so a step past either end lands on the other one.
    /// </summary>
    public class GirlManager : Manager
    {
        private const string PREF_KEY = "manager.girl.";

        public string choosedGirlName;
        public int choosedGirlIndex;

        // One per outfit of each part.
        public bool[] bodyUnlockedIndexes;
        public bool[] shortsUnlockedIndexes;
        public bool[] shoeUnlockedIndexes;

        public int[] coolGirlOutfitIndexes;
        public int[] fashionGirlOutfitIndexes;
        public int[] geekGirlOutfitIndexes;
        public int[] successGirlOutfitIndexes;

        private int bodyOutfit;
        private int shortsOutfit;
        private int shoeOutfit;

        public int bodyOutfitIndex
        {
            get { return bodyOutfit; }
            set
            {
                bodyOutfit = Wrap(value, bodyUnlockedIndexes.Length);
                PlayerPrefs.SetInt(PREF_KEY + "bodyOutfitIndex", bodyOutfit);
            }
        }

        public int shortsOutfitIndex
        {
            get { return shortsOutfit; }
            set
            {
                shortsOutfit = Wrap(value, shortsUnlockedIndexes.Length);
                PlayerPrefs.SetInt(PREF_KEY + "shortsOutfitIndex", shortsOutfit);
            }
        }

        public int shoeOutfitIndex
        {
            get { return shoeOutfit; }
            set
            {
                shoeOutfit = Wrap(value, shoeUnlockedIndexes.Length);
                PlayerPrefs.SetInt(PREF_KEY + "shoeOutfitIndex", shoeOutfit);
            }
        }

        public override void Init()
        {
            DatingSettingsModule datingSettings = Manager.Get<ModelManager>().datingSettings;

            choosedGirlName = PlayerPrefs.GetString(PREF_KEY + "name", choosedGirlName);
            bodyOutfit = Wrap(PlayerPrefs.GetInt(PREF_KEY + "bodyOutfitIndex", 0), bodyUnlockedIndexes.Length);
            shortsOutfit = Wrap(PlayerPrefs.GetInt(PREF_KEY + "shortsOutfitIndex", 0), shortsUnlockedIndexes.Length);
            shoeOutfit = Wrap(PlayerPrefs.GetInt(PREF_KEY + "shoeOutfitIndex", 0), shoeUnlockedIndexes.Length);

            LoadUnlocked(bodyUnlockedIndexes, datingSettings.GetBodyUnlockedAmount(), "body");
            LoadUnlocked(shortsUnlockedIndexes, datingSettings.GetShortsUnlockedAmount(), "shorts");
            LoadUnlocked(shoeUnlockedIndexes, datingSettings.GetShoeUnlockedAmount(), "shoe");
        }

        public void SetGirlName(string name)
        {
            choosedGirlName = name;
            PlayerPrefs.SetString(PREF_KEY + "name", name);
        }

        public bool IsUnlockedCurrentBody()
        {
            return bodyUnlockedIndexes[bodyOutfit];
        }

        public bool IsUnlockedCurrentShorts()
        {
            return shortsUnlockedIndexes[shortsOutfit];
        }

        public bool IsUnlockedCurrentShoe()
        {
            return shoeUnlockedIndexes[shoeOutfit];
        }

        /// <summary>
        /// Wraps an index into 0..count-1, e.g. -1 with 4 outfits gives 3 and 4 gives 0.
        /// </summary>
        private int Wrap(int index, int count)
        {
            return ((index % count) + count) % count;
        }

        /// <summary>
        /// The first unlockedAmount outfits are unlocked by the settings; the rest keep the scene's
        /// flag unless a save unlocked them.
        /// </summary>
        private void LoadUnlocked(bool[] unlocked, int unlockedAmount, string part)
        {
            for (int i = 0; i < unlocked.Length; i++)
            {
                if (i < unlockedAmount || PlayerPrefs.GetInt(PREF_KEY + part + ".unlocked." + i, 0) == 1)
                {
                    unlocked[i] = true;
                }
            }
        }

        private void SaveUnlocked(bool[] unlocked, string part)
        {
            for (int i = 0; i < unlocked.Length; i++)
            {
                PlayerPrefs.SetInt(PREF_KEY + part + ".unlocked." + i, unlocked[i] ? 1 : 0);
            }
        }

        void Save()
        {
            SaveUnlocked(bodyUnlockedIndexes, "body");
            SaveUnlocked(shortsUnlockedIndexes, "shorts");
            SaveUnlocked(shoeUnlockedIndexes, "shoe");
        }

        void OnApplicationPause(bool paused)
        {
            if (paused)
            {
                Save();
            }
        }

        void OnApplicationQuit()
        {
            Save();
        }
    }
}
