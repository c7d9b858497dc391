/*
 * Rating popup state: Awake wires each star button to UpdateStarsStatus with its list index, which
 * lights stars up to that one and stores the count. The apply button hands the count to OnApply,
 * which routes one to four stars to the support popup and five to the store page.
 */
using Common.Managers;
using UnityEngine;
using UnityEngine.UI;

public class RateUsState : CommonState
{
    public Button applyButton;
    public System.Collections.Generic.List<Button> starsButton = new System.Collections.Generic.List<Button>();

    /// <summary>
    /// Starts at 5, so applying without tapping a star takes the store path.
    /// </summary>
    private int starCount = 5;
    private PopUpManager popUpManager;

    private GameObject starChild;

    private void Awake()
    {
        popUpManager = Manager.Get<PopUpManager>();

        foreach (var imageButton in starsButton)
        {
            // Declared inside the loop, so each listener keeps its own index.
            var starNo = starsButton.IndexOf(imageButton);

            imageButton.onClick.AddListener(() =>
            {
                UpdateStarsStatus(starNo);
            });
        }

        // The lambda reads starCount when clicked, not when Awake runs.
        applyButton.onClick.AddListener(() => { OnApply(starCount); });
    }

    private void UpdateStarsStatus(int choosedStarNo)
    {
        // Tapping the third star (index 2) stores 3 and lights stars 0 to 2; applying then shows
        // support.
        starCount = choosedStarNo + 1;

        for (int i = 0; i < starsButton.Count; i++)
        {
            if (i <= choosedStarNo)
            {
                starChild = starsButton[i].transform.GetChild(0).gameObject;
                starChild.SetActive(true);

                starsButton[i].targetGraphic = starChild.GetComponent<Image>();
            }
            else
            {
                starsButton[i].transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }

    private void OnApply(int starNo)
    {
        if (starNo <= 4)
        {
            popUpManager.ShowSupport();
        }
        else
        {
            Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
            Manager.Get<ModelManager>().timeBasedRateUs.RatedAlready();
            popUpManager.ShowThanksForRating();
        }
    }
}
