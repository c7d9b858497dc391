/*
 * Supplies the dating tuning values: FillModelDescription pairs each settings key with a value,
 * and the public getters read the same keys back through settings, so each key string comes from
 * one private helper shared by both sides. Love has four levels, 0 to 3, each with a limit and a
 * per-tick change, plus one tick length; three outfit counts and a cooldown complete the set.
 */
using Common.Model;

namespace Common.Managers
{
    public class DatingSettingsModule : ModelModule
    {
        //Love
        private string keyLoveLevelLimit(int level) {
            return "love.level.limit." + level;
        }
        private string keyLoveDecreasePerTime() {
            return "love.decrease.per.time";
        }
        private string keyLoveDecreasePerLevel(int level) {
            return "love.decrease.per.level." + level;
        }

        private string keyBodyOutfitUnlockedAmount() {
            return "clothes.body.unlocked";
        }
        private string keyShortsOutfitUnlockedAmount() {
            return "clothes.shorts.unlocked";
        }
        private string keyShoeOutfitUnlockedAmount() {
            return "clothes.shoe.unlocked";
        }

        private string keyBlackBGCooldown() {
            return "blackbg.cooldown";
        }

        public override void FillModelDescription(ModelDescription descriptions)
        {
            //Love
            descriptions.AddDescription(keyLoveLevelLimit(0), 1);
            descriptions.AddDescription(keyLoveLevelLimit(1), 100);
            descriptions.AddDescription(keyLoveLevelLimit(2), 300);
            descriptions.AddDescription(keyLoveLevelLimit(3), 600);

            // This value and the cooldown are registered as floats and are read back with
            // GetFloat, while the other entries are ints read with GetInt.
            descriptions.AddDescription(keyLoveDecreasePerTime(), 60f);

            // The per-level values are zero or negative because callers add them to love progress,
            // so at level 3 each tick takes away 3 points.
            descriptions.AddDescription(keyLoveDecreasePerLevel(0), 0);
            descriptions.AddDescription(keyLoveDecreasePerLevel(1), -1);
            descriptions.AddDescription(keyLoveDecreasePerLevel(2), -2);
            descriptions.AddDescription(keyLoveDecreasePerLevel(3), -3);

            //Outfits
            descriptions.AddDescription(keyBodyOutfitUnlockedAmount(), 2);
            descriptions.AddDescription(keyShortsOutfitUnlockedAmount(), 2);
            descriptions.AddDescription(keyShoeOutfitUnlockedAmount(), 2);

            descriptions.AddDescription(keyBlackBGCooldown(), 2f);
        }

        public override void OnModelDownloaded()
        {

        }

        //Love
        public int GetLoveLevelLimit(int level)
        {
            // A level outside 0 to 3 builds a key that FillModelDescription never described.
            return settings.GetInt(keyLoveLevelLimit(level));
        }
        public float GetLoveDecreasePerTime()
        {
            return settings.GetFloat(keyLoveDecreasePerTime());
        }
        public int GetLoveDecreasePerLevel(int level)
        {
            return settings.GetInt(keyLoveDecreasePerLevel(level));
        }

        public int GetBodyUnlockedAmount()
        {
            return settings.GetInt(keyBodyOutfitUnlockedAmount());
        }
        public int GetShortsUnlockedAmount()
        {
            return settings.GetInt(keyShortsOutfitUnlockedAmount());
        }
        public int GetShoeUnlockedAmount()
        {
            return settings.GetInt(keyShoeOutfitUnlockedAmount());
        }

        public float GetBlackBGCooldown() {
            return settings.GetFloat(keyBlackBGCooldown());
        }
    }
}
