/*
 * Lets one button step the girl's body, shorts or shoe outfit index forward or back, as chosen by
 * buttonAction in the inspector. Each click changes the matching index on GirlManager, then asks
 * GirlManager whether the newly selected item in that slot is unlocked. It shows unlockButton only
 * when that item is locked. This code applies no range limits of its own to the indices it
 * changes.
 */
using Common.Managers;
using UnityEngine;
using UnityEngine.UI;

public class ChangeOutfitButton : MonoBehaviour
{
    [System.Serializable]
    public enum ChangeOutfit { NEXT_BODY, PREV_BODY, NEXT_SHORTS, PREV_SHORTS, NEXT_SHOE, PREV_SHOE }
    /// <summary>
    /// Set per button instance, so each component performs exactly one of the six actions.
    /// </summary>
    public ChangeOutfit buttonAction;

    private Button button;
    private GirlManager girlManager;
    private ModelManager modelManager;
    /// <summary>
    /// Shared unlock prompt that must be assigned, since every case toggles its GameObject.
    /// </summary>
    public Button unlockButton;

    private void Awake() {
        girlManager = Manager.Get<GirlManager>();
        modelManager = Manager.Get<ModelManager>();
        // Fetched without RequireComponent, so the GameObject must already carry a Button.
        button = GetComponent<Button>();
        button.onClick.AddListener(() =>
        {
            // Each case pairs an index with its own check: body with IsUnlockedCurrentBody, shorts
            // with IsUnlockedCurrentShorts, shoe with IsUnlockedCurrentShoe, so adding a slot
            // needs both parts.
            switch (buttonAction) {
                case ChangeOutfit.NEXT_BODY:
                    // The index changes before the check, so the check sees the item just
                    // selected; for example, moving body index 2 to 3 shows the prompt if item 3
                    // is locked.
                    girlManager.bodyOutfitIndex++;
                    if (!girlManager.IsUnlockedCurrentBody()) {
                        unlockButton.gameObject.SetActive(true);
                    } else {
                        unlockButton.gameObject.SetActive(false);
                    }
                    break;
                case ChangeOutfit.PREV_BODY:
                    girlManager.bodyOutfitIndex--;
                    if (!girlManager.IsUnlockedCurrentBody()) {
                        unlockButton.gameObject.SetActive(true);
                    } else {
                        unlockButton.gameObject.SetActive(false);
                    }
                    break;
                case ChangeOutfit.NEXT_SHORTS:
                    girlManager.shortsOutfitIndex++;
                    if (!girlManager.IsUnlockedCurrentShorts()) {
                        unlockButton.gameObject.SetActive(true);
                    } else {
                        unlockButton.gameObject.SetActive(false);
                    }
                    break;
                case ChangeOutfit.PREV_SHORTS:
                    girlManager.shortsOutfitIndex--;
                    if (!girlManager.IsUnlockedCurrentShorts()) {
                        unlockButton.gameObject.SetActive(true);
                    } else {
                        unlockButton.gameObject.SetActive(false);
                    }
                    break;
                case ChangeOutfit.NEXT_SHOE:
                    girlManager.shoeOutfitIndex++;
                    if (!girlManager.IsUnlockedCurrentShoe()) {
                        unlockButton.gameObject.SetActive(true);
                    } else {
                        unlockButton.gameObject.SetActive(false);
                    }
                    break;
                case ChangeOutfit.PREV_SHOE:
                    girlManager.shoeOutfitIndex--;
                    if (!girlManager.IsUnlockedCurrentShoe()) {
                        unlockButton.gameObject.SetActive(true);
                    } else {
                        unlockButton.gameObject.SetActive(false);
                    }
                    break;
            }
        });
    }
}
