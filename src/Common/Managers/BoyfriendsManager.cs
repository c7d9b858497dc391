namespace Common.Managers
{
    /// <summary>
    /// The chosen boyfriend's name and outfit, and the outfit presets of each boyfriend
    /// ([body, shorts, shoes]).
    /// </summary>
    public class BoyfriendsManager : Manager
    {
        public string choosedBoyfriendName;

        public int bodyOutfitIndex;
        public int shortsOutfitIndex;
        public int shoeOutfitIndex;

        public int[] sebastianOutfitIndexes;
        public int[] chrisOutfitIndexes;
        public int[] owenOutfitIndexes;
        public int[] calebOutfitIndexes;

        public void ResetProgress()
        {
            bodyOutfitIndex = 0;
            shortsOutfitIndex = 0;
            shoeOutfitIndex = 0;
        }
    }
}
