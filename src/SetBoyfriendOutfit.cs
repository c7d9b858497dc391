/*
 * Shows one head, body, shorts and shoe variant on a boyfriend model by turning GameObjects on and
 * off, and takes the index of each set from a BoyfriendsManager. Start finds the manager and hides
 * every part. It then picks the indices and shows the chosen sets: random ones when there is no
 * manager, a per-character index array when overriding, and otherwise the manager's current
 * indices. OnValidate reruns Start in the editor. Update then re-reads the indices each frame
 * unless overriding, clamps them into the array bounds, writes clamped values back to the manager
 * and applies them. Each Update* method keeps a last-shown index, so objects are toggled only when
 * the index changes, and the head always follows the body index.
 */
using UnityEngine;
using Common.Managers;

public class SetBoyfriendOutfit : MonoBehaviour
{
    /// <summary>
    /// When set, Start takes the indices from the manager's per-character array for
    /// boyfriendTypeToOverride, and Update stops re-reading the manager's current indices.
    /// </summary>
    public bool overrideBoyfriendOutfit;
    public BoyfriendType boyfriendTypeToOverride;
    /// <summary>
    /// Head variants, selected by the body outfit index rather than an index of their own, so this
    /// array needs an entry for every body index that can be chosen.
    /// </summary>
    public GameObject[] heads;
    /// <summary>
    /// Optional extra head pieces at the same index as heads; this array may be shorter, and
    /// indices past its end are skipped when showing and hiding.
    /// </summary>
    public GameObject[] additionalHeads;
    /// <summary>
    /// One entry per body outfit; Update clamps the body index to 0..Length-1 of this array.
    /// </summary>
    public BodyParts[] bodyParts;
    public ShortsParts[] shortsParts;
    public ShoesParts[] shoesParts;



    /// <summary>
    /// Resolved in Start: from this GameObject in edit mode, from the Manager registry at play
    /// time; Update reads its index fields each frame and writes clamped values back.
    /// </summary>
    private BoyfriendsManager boyfriendManager;

    /// <summary>
    /// The current* values are the targets and the matching last* values record what is on screen;
    /// -1 means nothing has been shown yet, so the first Update* call has nothing to hide.
    /// </summary>
    private int currentHeadIndex;
    private int lastHeadIndex = -1;
    private int currentBodyOutfitIndex;
    private int lastBodyOutfitIndex = -1;
    private int currentShortsOutfitIndex;
    private int lastShortsOutfitIndex = -1;
    private int currentShoeOutfitIndex;
    private int lastShoeOutfitIndex = -1;
    /// <summary>
    /// Selects which of the manager's per-character index arrays Start reads when
    /// overrideBoyfriendOutfit is on.
    /// </summary>
    [System.Serializable]
    public enum BoyfriendType {
        SEBASTIAN,
        CHRIS,
        OWEN,
        CALEB
    }

    /// <summary>
    /// One body outfit whose parts are toggled together; any part may be left null and is then
    /// skipped.
    /// </summary>
    [System.Serializable]
    public struct BodyParts
    {
        public GameObject body;
        public GameObject rightArm;
        public GameObject rightForearm;
        public GameObject leftArm;
        public GameObject leftForearm;
    }
    /// <summary>
    /// One shorts outfit; its five parts are hidden and shown as a group.
    /// </summary>
    [System.Serializable]
    public struct ShortsParts
    {
        public GameObject pelvis;
        public GameObject rightThigh;
        public GameObject rightCalf;
        public GameObject leftThigh;
        public GameObject leftCalf;
    }

    /// <summary>
    /// One pair of shoes, toggled as a pair.
    /// </summary>
    [System.Serializable]
    public struct ShoesParts
    {
        public GameObject rightFoot;
        public GameObject leftFoot;
    }

    /// <summary>
    /// Reapplies the outfit when inspector values change in edit mode; at play time the guard
    /// leaves Start to Unity's own call.
    /// </summary>
    void OnValidate()
    {
        if(!Application.isPlaying)
        {
            Start();
        }
    }

    void Start()
    {
        // Edit mode looks for the manager on this same GameObject instead of the registry used at
        // play time.
        if (!Application.isPlaying)
        {
            boyfriendManager = GetComponent<BoyfriendsManager>();
        }
        else
        {
            boyfriendManager = Manager.Get<BoyfriendsManager>();
        }

        // Everything is hidden first; the Update* methods hide only the set they last showed.
        DeactivateAll();

        // Without a manager each set gets a random index; Random.Range with int arguments excludes
        // the upper bound, so each value is 0, 1, 2 or 3.
        if (boyfriendManager == null )
        {
            currentBodyOutfitIndex = Random.Range(0, 4);
            currentShortsOutfitIndex = Random.Range(0, 4);
            currentShoeOutfitIndex = Random.Range(0, 4);
        }
        else
        {
            if (overrideBoyfriendOutfit)
            {
                // Each per-character array holds three indices in the order body, shorts, shoes.
                switch (boyfriendTypeToOverride)
                {
                    case BoyfriendType.SEBASTIAN:
                        currentBodyOutfitIndex = boyfriendManager.sebastianOutfitIndexes[0];
                        currentShortsOutfitIndex = boyfriendManager.sebastianOutfitIndexes[1];
                        currentShoeOutfitIndex = boyfriendManager.sebastianOutfitIndexes[2];
                        break;
                    case BoyfriendType.CHRIS:
                        currentBodyOutfitIndex = boyfriendManager.chrisOutfitIndexes[0];
                        currentShortsOutfitIndex = boyfriendManager.chrisOutfitIndexes[1];
                        currentShoeOutfitIndex = boyfriendManager.chrisOutfitIndexes[2];
                        break;
                    case BoyfriendType.OWEN:
                        currentBodyOutfitIndex = boyfriendManager.owenOutfitIndexes[0];
                        currentShortsOutfitIndex = boyfriendManager.owenOutfitIndexes[1];
                        currentShoeOutfitIndex = boyfriendManager.owenOutfitIndexes[2];
                        break;
                    case BoyfriendType.CALEB:
                        currentBodyOutfitIndex = boyfriendManager.calebOutfitIndexes[0];
                        currentShortsOutfitIndex = boyfriendManager.calebOutfitIndexes[1];
                        currentShoeOutfitIndex = boyfriendManager.calebOutfitIndexes[2];
                        break;
                }
            }
            else
            {
                currentBodyOutfitIndex = boyfriendManager.bodyOutfitIndex;
                currentShortsOutfitIndex = boyfriendManager.shortsOutfitIndex;
                currentShoeOutfitIndex = boyfriendManager.shoeOutfitIndex;
            }
        }

        // The head mirrors the body outfit index, e.g. body outfit 2 shows heads[2] and
        // additionalHeads[2].
        currentHeadIndex = currentBodyOutfitIndex;

        // On a first run the last* fields are -1, so each call shows its chosen set; unlike Update
        // these calls do not clamp, so the indices must already fit the arrays.
        UpdateHead();
        UpdateBodyOutfit();
        UpdateShortsOutfit();
        UpdateShoeOutfit();

        // Inside a cut scene, the parent's InjectPrefabAdvanced is disabled and this Animator is
        // handed to the CutSceneController before CheckGirlNBoy runs. Any exception, such as from
        // a null InjectPrefabAdvanced, is swallowed; the remaining steps are skipped and the
        // outfit already applied stays.
        try
        {
            var cutSceneController = GetComponentInParent<CutSceneController>();
            if(cutSceneController != null)
            {
                var injectPrefab = GetComponentInParent<InjectPrefabAdvanced>();
                injectPrefab.enabled = false;
                cutSceneController.boyAnimator = GetComponent<Animator>();
                cutSceneController.CheckGirlNBoy();
            }
        }
        catch { }
    }

    /// <summary>
    /// Hides every part of every variant, skipping unassigned slots, so the Update* methods only
    /// have to hide the one set they last showed.
    /// </summary>
    void DeactivateAll()
    {
        foreach (GameObject head in heads)
        {
            ActivateIfNotNull(head, false);
        }


        foreach (GameObject head in additionalHeads)
        {
            ActivateIfNotNull(head, false);
        }

        foreach (BodyParts body in bodyParts)
        {
            ActivateIfNotNull(body.body, false);
            ActivateIfNotNull(body.rightArm, false);
            ActivateIfNotNull(body.rightForearm, false);
            ActivateIfNotNull(body.leftArm, false);
            ActivateIfNotNull(body.leftForearm, false);
        }

        foreach (ShortsParts shorts in shortsParts)
        {
            ActivateIfNotNull(shorts.leftCalf, false);
            ActivateIfNotNull(shorts.leftThigh, false);
            ActivateIfNotNull(shorts.pelvis, false);
            ActivateIfNotNull(shorts.rightCalf, false);
            ActivateIfNotNull(shorts.rightThigh, false);
        }

        foreach (ShoesParts shoes in shoesParts)
        {
            ActivateIfNotNull(shoes.leftFoot, false);
            ActivateIfNotNull(shoes.rightFoot, false);
        }
    }

    /// <summary>
    /// SetActive wrapper that ignores unassigned slots; used for every hide and for the old head
    /// pair.
    /// </summary>
    void ActivateIfNotNull(GameObject go, bool active)
    {
        if (go != null)
        {
            go.SetActive(active);
        }
    }

    /// <summary>
    /// Unless overriding, the manager's current indices are pulled in every frame, so changes made
    /// to them elsewhere show up on the next frame.
    /// </summary>
    void Update()
    {
        if (!overrideBoyfriendOutfit)
        {
            currentBodyOutfitIndex = boyfriendManager.bodyOutfitIndex;
            currentShortsOutfitIndex = boyfriendManager.shortsOutfitIndex;
            currentShoeOutfitIndex = boyfriendManager.shoeOutfitIndex;
        }


        // Out-of-range indices are clamped, not wrapped, and the clamped value is written back to
        // the manager so it stays in range too: with 5 body outfits, 7 becomes 4 and -2 becomes 0.
        if (currentBodyOutfitIndex < 0)
        {
            currentBodyOutfitIndex = 0;
            boyfriendManager.bodyOutfitIndex = currentBodyOutfitIndex;
        }

        if (currentBodyOutfitIndex > bodyParts.Length - 1)
        {
            currentBodyOutfitIndex = bodyParts.Length - 1;
            boyfriendManager.bodyOutfitIndex = currentBodyOutfitIndex;
        }

        if (currentShortsOutfitIndex < 0)
        {
            currentShortsOutfitIndex = 0;
            boyfriendManager.shortsOutfitIndex = currentShortsOutfitIndex;
        }

        if (currentShortsOutfitIndex > shortsParts.Length - 1)
        {
            currentShortsOutfitIndex = shortsParts.Length - 1;
            boyfriendManager.shortsOutfitIndex = currentShortsOutfitIndex;
        }


        if (currentShoeOutfitIndex < 0)
        {
            currentShoeOutfitIndex = 0;
            boyfriendManager.shoeOutfitIndex = currentShoeOutfitIndex;
        }

        if (currentShoeOutfitIndex > shoesParts.Length - 1)
        {
            currentShoeOutfitIndex = shoesParts.Length - 1;
            boyfriendManager.shoeOutfitIndex = currentShoeOutfitIndex;
        }

        // Each call does nothing unless its index changed since the set it last showed.
        UpdateHead();
        UpdateBodyOutfit();
        UpdateShortsOutfit();
        UpdateShoeOutfit();
    }

    /// <summary>
    /// Switches the head and its optional additional head to the body outfit index. The old pair is
    /// hidden only if one was shown before (lastHeadIndex &gt;= 0), and additionalHeads is
    /// bounds-checked on both sides because it may be shorter than heads.
    /// </summary>
    void UpdateHead()
    {
        currentHeadIndex = currentBodyOutfitIndex;
        if (lastHeadIndex != currentHeadIndex)
        {
            if (lastHeadIndex >= 0)
            {
                ActivateIfNotNull(heads[lastHeadIndex], false);
                if (lastHeadIndex < additionalHeads.Length)
                {
                    ActivateIfNotNull(additionalHeads[lastHeadIndex], false);
                }
            }

            if (heads[currentHeadIndex] != null)
            {
                heads[currentHeadIndex].SetActive(true);
            }

            if (currentHeadIndex < additionalHeads.Length && additionalHeads[currentHeadIndex] != null)
            {
                additionalHeads[currentHeadIndex].SetActive(true);
            }

            lastHeadIndex = currentHeadIndex;
        }
    }

    /// <summary>
    /// Hides the previous set, then enables the new one.
    /// </summary>
    void UpdateBodyOutfit()
    {
        if (lastBodyOutfitIndex != currentBodyOutfitIndex)
        {
            // -1 means no body set has been shown, so there is nothing to hide on the first call.
            if (lastBodyOutfitIndex >= 0)
            {
                ActivateIfNotNull(bodyParts[lastBodyOutfitIndex].body, false);
                ActivateIfNotNull(bodyParts[lastBodyOutfitIndex].rightArm, false);
                ActivateIfNotNull(bodyParts[lastBodyOutfitIndex].rightForearm, false);
                ActivateIfNotNull(bodyParts[lastBodyOutfitIndex].leftArm, false);
                ActivateIfNotNull(bodyParts[lastBodyOutfitIndex].leftForearm, false);
            }

            // Each part is enabled only when assigned, so a variant may leave any part null.
            if (bodyParts[currentBodyOutfitIndex].body != null)
            {
                bodyParts[currentBodyOutfitIndex].body.SetActive(true);
            }

            if (bodyParts[currentBodyOutfitIndex].rightArm != null)
            {
                bodyParts[currentBodyOutfitIndex].rightArm.SetActive(true);
            }

            if (bodyParts[currentBodyOutfitIndex].rightForearm != null)
            {
                bodyParts[currentBodyOutfitIndex].rightForearm.SetActive(true);
            }

            if (bodyParts[currentBodyOutfitIndex].leftArm != null)
            {
                bodyParts[currentBodyOutfitIndex].leftArm.SetActive(true);
            }

            if (bodyParts[currentBodyOutfitIndex].leftForearm != null)
            {
                bodyParts[currentBodyOutfitIndex].leftForearm.SetActive(true);
            }

            // Recording the shown index makes later calls with the same index do nothing.
            lastBodyOutfitIndex = currentBodyOutfitIndex;

        }
    }

    /// <summary>
    /// Same hide-then-show swap as the body, for the five shorts parts.
    /// </summary>
    void UpdateShortsOutfit()
    {
        if (lastShortsOutfitIndex != currentShortsOutfitIndex)
        {
            if (lastShortsOutfitIndex >= 0)
            {
                ActivateIfNotNull(shortsParts[lastShortsOutfitIndex].pelvis, false);
                ActivateIfNotNull(shortsParts[lastShortsOutfitIndex].rightThigh, false);
                ActivateIfNotNull(shortsParts[lastShortsOutfitIndex].rightCalf, false);
                ActivateIfNotNull(shortsParts[lastShortsOutfitIndex].leftThigh, false);
                ActivateIfNotNull(shortsParts[lastShortsOutfitIndex].leftCalf, false);
            }

            if (shortsParts[currentShortsOutfitIndex].pelvis != null)
            {
                shortsParts[currentShortsOutfitIndex].pelvis.SetActive(true);
            }

            if (shortsParts[currentShortsOutfitIndex].rightThigh != null)
            {
                shortsParts[currentShortsOutfitIndex].rightThigh.SetActive(true);
            }

            if (shortsParts[currentShortsOutfitIndex].rightCalf != null)
            {
                shortsParts[currentShortsOutfitIndex].rightCalf.SetActive(true);
            }

            if (shortsParts[currentShortsOutfitIndex].leftThigh != null)
            {
                shortsParts[currentShortsOutfitIndex].leftThigh.SetActive(true);
            }

            if (shortsParts[currentShortsOutfitIndex].leftCalf != null)
            {
                shortsParts[currentShortsOutfitIndex].leftCalf.SetActive(true);
            }

            lastShortsOutfitIndex = currentShortsOutfitIndex;
        }
    }

    /// <summary>
    /// Same swap for the two shoe parts; an index equal to the last shown one leaves the objects as
    /// they are.
    /// </summary>
    void UpdateShoeOutfit()
    {

        if (lastShoeOutfitIndex != currentShoeOutfitIndex)
        {
            if (lastShoeOutfitIndex >= 0)
            {
                ActivateIfNotNull(shoesParts[lastShoeOutfitIndex].rightFoot, false);
                ActivateIfNotNull(shoesParts[lastShoeOutfitIndex].leftFoot, false);
            }

            if (shoesParts[currentShoeOutfitIndex].rightFoot != null)
            {
                shoesParts[currentShoeOutfitIndex].rightFoot.SetActive(true);
            }

            if (shoesParts[currentShoeOutfitIndex].leftFoot != null)
            {
                shoesParts[currentShoeOutfitIndex].leftFoot.SetActive(true);
            }

            lastShoeOutfitIndex = currentShoeOutfitIndex;
        }
    }

}
