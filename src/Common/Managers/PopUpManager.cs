using UnityEngine;

namespace Common.Managers
{
    /// <summary>
    /// Shows at most one popup at a time; popups are mapped by their PopUpStates number, and none
    /// shows nothing.
    /// </summary>
    public class PopUpManager : Manager
    {
        public enum PopUpStates { none, settings, support, thanksForRating, changeClothes, rateUs, tutorial, whatsYourName, changeYourName, makeup, levelUp, loveSlider, gotBoyfriend, unlockClothes, randomMiniGame, sms, dinner, film, gift, invite, flower, goingOutside, broke }

        // One per PopUpStates number; the entry for none stays empty.
        public GameObject[] popUps;
        public PopUpStates[] randomEventPopUps;

        private GameObject shownPopUp;

        public void GoToPopUpNo(int popUpNo)
        {
            if (shownPopUp != null)
            {
                shownPopUp.SetActive(false);
            }

            shownPopUp = popUps[popUpNo];
            if (shownPopUp != null)
            {
                shownPopUp.SetActive(true);
            }
        }

        public void ShowInitial()
        {
            GoToPopUpNo((int)PopUpStates.none);
        }

        public void ShowSupport()
        {
            GoToPopUpNo((int)PopUpStates.support);
        }

        public void ShowThanksForRating()
        {
            GoToPopUpNo((int)PopUpStates.thanksForRating);
        }

        public void ShowChangeClothes()
        {
            GoToPopUpNo((int)PopUpStates.changeClothes);
        }

        public void ShowRateUs()
        {
            GoToPopUpNo((int)PopUpStates.rateUs);
        }

        public void ShowTutorial()
        {
            GoToPopUpNo((int)PopUpStates.tutorial);
        }

        /// <summary>
        /// Shows one of the random event popups at once; the hourly event comes through here too.
        /// </summary>
        public void ShowDevRandomEvent()
        {
            PopUpStates randomEvent = randomEventPopUps[UnityEngine.Random.Range(0, randomEventPopUps.Length)];
            GoToPopUpNo((int)randomEvent);
        }
    }
}
