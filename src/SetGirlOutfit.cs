/*
 * Shows one head, body, shorts and shoe variant on a girl model by toggling GameObjects, with
 * indices taken from a GirlManager. Start finds the manager and reads either a per-type override
 * (a fixed head plus an index array) or the manager's chosen girl and current outfit indices, then
 * shows those sets. Update re-reads the outfit indices unless overriding. It wraps out-of-range
 * ones to the other end of the array, writes them back to the manager and applies them. In edit
 * mode, inspector booleans act as buttons that step indices or rerun Start.
 */
using UnityEngine;
using UnityToolbag;
using Common.Managers;


/// <summary>
/// Dresses the girl figure. It hides the previous set when the index changes, and the head is
/// chosen separately from the body.
/// </summary>
public class SetGirlOutfit : MonoBehaviour
{
    /// <summary>
    /// When set, Start uses girlTypeToOverride's fixed head and index array, and Update keeps its
    /// own indices instead of re-reading the manager.
    /// </summary>
    public bool overrideGirlOutfit;
    public GirlType girlTypeToOverride;
    /// <summary>
    /// After UpdateHeads exactly the entry at currentHeadIndex is active; its index comes from the
    /// girl choice or the override type, not from the body outfit.
    /// </summary>
    [Reorderable]
    public GameObject[] heads;
    [Reorderable]
    public BodyParts[] bodyParts;
    [Reorderable]
    public ShortsParts[] shortsParts;
    [Reorderable]
    public ShoesParts[] shoesParts;

    /// <summary>
    /// Inspector buttons: OnValidate clears each one after stepping its index by one, wrapping to 0
    /// past the end.
    /// </summary>
    public bool nextHead;
    public bool nextBody;
    public bool nextShorts;
    public bool nextShoes;

    /// <summary>
    /// Inspector button that reruns Start in edit mode.
    /// </summary>
    public bool update;

    private GirlManager girlManager;

    /// <summary>
    /// The last* fields start at -1, so the first Update* call has nothing to hide; the head has no
    /// last index because UpdateHeads sets every head each time.
    /// </summary>
    private int currentBodyOutfitIndex;
    private int lastBodyOutfitIndex = -1;
    private int currentShortsOutfitIndex;
    private int lastShortsOutfitIndex = -1;
    private int currentShoeOutfitIndex;
    private int lastShoeOutfitIndex = -1;
    private int currentHeadIndex;

    /// <summary>
    /// Chooses the override head index and which of the manager's per-type index arrays Start
    /// reads.
    /// </summary>
    [System.Serializable]
    public enum GirlType
    {
        COOL,
        FASHION,
        GEEK,
        SUCCESS
    }

    /// <summary>
    /// One body outfit; any part may be null and is then skipped when hiding and showing.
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
    /// One shorts outfit, swapped as a five-part group.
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
    /// One pair of shoes, swapped together.
    /// </summary>
    [System.Serializable]
    public struct ShoesParts
    {
        public GameObject rightFoot;
        public GameObject leftFoot;
    }


    /// <summary>
    /// Runs only in edit mode. Each step pre-increments and then takes the modulo, so with 4 heads
    /// index 3 becomes 4 % 4 = 0; an empty array makes the modulo throw DivideByZeroException.
    /// </summary>
    void OnValidate()
    {
        if(!Application.isPlaying)
        {
            if(nextHead)
            {
                nextHead = false;
                currentHeadIndex = ++currentHeadIndex % heads.Length;
            }

            if (nextBody)
            {
                nextBody = false;
                currentBodyOutfitIndex = ++currentBodyOutfitIndex % bodyParts.Length;
            }

            if (nextShorts)
            {
                nextShorts = false;
                currentShortsOutfitIndex = ++currentShortsOutfitIndex % shortsParts.Length;
            }

            if (nextShoes)
            {
                nextShoes = false;
                currentShoeOutfitIndex = ++currentShoeOutfitIndex % shoesParts.Length;
            }

            if (update)
            {
                update = false;
                Start();
            }
        }
    }

    void Start()
    {
        if (!Application.isPlaying)
        {
            // Edit mode searches the scene for a GirlManager instead of the registry used at play
            // time.
            girlManager = FindObjectOfType<GirlManager>();
        }
        else
        {
            girlManager = Manager.Get<GirlManager>();
        }



        if (overrideGirlOutfit)
        {
            // Each type pins a fixed head index and reads three outfit indices from its own array,
            // in the order body, shorts, shoes.
            switch (girlTypeToOverride)
            {
                case GirlType.COOL:
                    currentHeadIndex = 1;
                    currentBodyOutfitIndex = girlManager.coolGirlOutfitIndexes[0];
                    currentShortsOutfitIndex = girlManager.coolGirlOutfitIndexes[1];
                    currentShoeOutfitIndex = girlManager.coolGirlOutfitIndexes[2];
                    break;
                case GirlType.FASHION:
                    currentHeadIndex = 2;
                    currentBodyOutfitIndex = girlManager.fashionGirlOutfitIndexes[0];
                    currentShortsOutfitIndex = girlManager.fashionGirlOutfitIndexes[1];
                    currentShoeOutfitIndex = girlManager.fashionGirlOutfitIndexes[2];
                    break;
                case GirlType.GEEK:
                    currentHeadIndex = 3;
                    currentBodyOutfitIndex = girlManager.geekGirlOutfitIndexes[0];
                    currentShortsOutfitIndex = girlManager.geekGirlOutfitIndexes[1];
                    currentShoeOutfitIndex = girlManager.geekGirlOutfitIndexes[2];
                    break;
                case GirlType.SUCCESS:
                    currentHeadIndex = 0;
                    currentBodyOutfitIndex = girlManager.successGirlOutfitIndexes[0];
                    currentShortsOutfitIndex = girlManager.successGirlOutfitIndexes[1];
                    currentShoeOutfitIndex = girlManager.successGirlOutfitIndexes[2];
                    break;
            }
        }
        else
        {
            // The head follows the manager's chosen girl index, independent of the body outfit.
            currentHeadIndex = girlManager.choosedGirlIndex;
            currentBodyOutfitIndex = girlManager.bodyOutfitIndex;
            currentShortsOutfitIndex = girlManager.shortsOutfitIndex;
            currentShoeOutfitIndex = girlManager.shoeOutfitIndex;
        }



        // Heads are switched only at play time; in edit mode the body, shorts and shoes still
        // refresh.
        if(Application.isPlaying)
            UpdateHeads();
        UpdateBodyOutfit();
        UpdateShortsOutfit();
        UpdateShoeOutfit();

        // In a cut scene, the parent's InjectPrefabAdvanced is disabled and this Animator becomes
        // the controller's girlAnimator before CheckGirlNBoy runs. Exceptions are swallowed, so a
        // failure stops only this hookup.
        try
        {
            var cutSceneController = GetComponentInParent<CutSceneController>();
            if (cutSceneController != null)
            {
                var injectPrefab = GetComponentInParent<InjectPrefabAdvanced>();
                injectPrefab.enabled = false;
                cutSceneController.girlAnimator = GetComponent<Animator>();
                cutSceneController.CheckGirlNBoy();
            }
        }
        catch { }
    }

    /// <summary>
    /// Unless overriding, the manager's indices replace the local ones every frame.
    /// </summary>
    void Update()
    {
        if (!overrideGirlOutfit)
        {
            currentBodyOutfitIndex = girlManager.bodyOutfitIndex;
            currentShortsOutfitIndex = girlManager.shortsOutfitIndex;
            currentShoeOutfitIndex = girlManager.shoeOutfitIndex;
        }

        // Out-of-range indices wrap to the other end rather than clamp, and are written back to
        // the manager. With 5 body outfits, -1 becomes 4 and 5 becomes 0; any value above the
        // range also becomes 0, e.g. 9 becomes 0.
        if (currentBodyOutfitIndex < 0)
        {
            currentBodyOutfitIndex = bodyParts.Length - 1;
            girlManager.bodyOutfitIndex = currentBodyOutfitIndex;
        }

        if (currentBodyOutfitIndex > bodyParts.Length - 1)
        {
            currentBodyOutfitIndex = 0;
            girlManager.bodyOutfitIndex = currentBodyOutfitIndex;
        }

        if (currentShortsOutfitIndex < 0)
        {
            currentShortsOutfitIndex = shortsParts.Length - 1;
            girlManager.shortsOutfitIndex = currentShortsOutfitIndex;
        }

        if (currentShortsOutfitIndex > shortsParts.Length - 1)
        {
            currentShortsOutfitIndex = 0;
            girlManager.shortsOutfitIndex = currentShortsOutfitIndex;
        }

        if (currentShoeOutfitIndex < 0)
        {
            currentShoeOutfitIndex = shoesParts.Length - 1;
            girlManager.shoeOutfitIndex = currentShoeOutfitIndex;
        }

        if (currentShoeOutfitIndex > shoesParts.Length - 1)
        {
            currentShoeOutfitIndex = 0;
            girlManager.shoeOutfitIndex = currentShoeOutfitIndex;
        }

        // Keys 1 and 2 step the local body index by one within 0..Length-1, and UpdateBodyOutfit
        // below applies it. The manager is not updated, so without override the next frame's read
        // from the manager replaces the stepped value.
        if (Input.GetKeyDown(KeyCode.Alpha1) && currentBodyOutfitIndex > 0)
        {
            currentBodyOutfitIndex--;
        }

        if (Input.GetKeyDown(KeyCode.Alpha2) && currentBodyOutfitIndex < bodyParts.Length-1)
        {
            currentBodyOutfitIndex ++;
        }

        UpdateBodyOutfit();
        UpdateShortsOutfit();
        UpdateShoeOutfit();
    }

    /// <summary>
    /// Activates the head at currentHeadIndex and deactivates every other; an index outside the
    /// array leaves all heads hidden, and every slot must be assigned because each one is toggled.
    /// </summary>
    void UpdateHeads()
    {
        for (int i = 0; i < heads.Length; i++)
        {
            if (i == currentHeadIndex)
            {
                heads[i].SetActive(true);
            }
            else
            {
                heads[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// While lastBodyOutfitIndex is -1 nothing is shown yet, so only the show half runs. Null parts
    /// are skipped both when hiding and when showing.
    /// </summary>
    void UpdateBodyOutfit()
    {
        if (lastBodyOutfitIndex != currentBodyOutfitIndex)
        {
            if (lastBodyOutfitIndex >= 0)
            {
                if (bodyParts[lastBodyOutfitIndex].body != null)
                {
                    bodyParts[lastBodyOutfitIndex].body.SetActive(false);
                }

                if (bodyParts[lastBodyOutfitIndex].rightArm != null)
                {
                    bodyParts[lastBodyOutfitIndex].rightArm.SetActive(false);
                }

                if (bodyParts[lastBodyOutfitIndex].rightForearm != null)
                {
                    bodyParts[lastBodyOutfitIndex].rightForearm.SetActive(false);
                }

                if (bodyParts[lastBodyOutfitIndex].leftArm != null)
                {
                    bodyParts[lastBodyOutfitIndex].leftArm.SetActive(false);
                }

                if (bodyParts[lastBodyOutfitIndex].leftForearm != null)
                {
                    bodyParts[lastBodyOutfitIndex].leftForearm.SetActive(false);
                }
            }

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

            lastBodyOutfitIndex = currentBodyOutfitIndex;

        }
    }

    /// <summary>
    /// Five-part shorts swap following the same last/current rule as the body.
    /// </summary>
    void UpdateShortsOutfit()
    {
        if (lastShortsOutfitIndex != currentShortsOutfitIndex)
        {
            if (lastShortsOutfitIndex >= 0)
            {
                if (shortsParts[lastShortsOutfitIndex].pelvis != null)
                {
                    shortsParts[lastShortsOutfitIndex].pelvis.SetActive(false);
                }

                if (shortsParts[lastShortsOutfitIndex].rightThigh != null)
                {
                    shortsParts[lastShortsOutfitIndex].rightThigh.SetActive(false);
                }

                if (shortsParts[lastShortsOutfitIndex].rightCalf != null)
                {
                    shortsParts[lastShortsOutfitIndex].rightCalf.SetActive(false);
                }

                if (shortsParts[lastShortsOutfitIndex].leftThigh != null)
                {
                    shortsParts[lastShortsOutfitIndex].leftThigh.SetActive(false);
                }

                if (shortsParts[lastShortsOutfitIndex].leftCalf != null)
                {
                    shortsParts[lastShortsOutfitIndex].leftCalf.SetActive(false);
                }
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
    /// Two-part shoe swap; recording lastShoeOutfitIndex makes repeated calls with the same index
    /// do nothing.
    /// </summary>
    void UpdateShoeOutfit()
    {


        if (lastShoeOutfitIndex != currentShoeOutfitIndex)
        {
            if (lastShoeOutfitIndex >= 0)
            {
                if (shoesParts[lastShoeOutfitIndex].rightFoot != null)
                {
                    shoesParts[lastShoeOutfitIndex].rightFoot.SetActive(false);
                }


                if (shoesParts[lastShoeOutfitIndex].leftFoot != null)
                {
                    shoesParts[lastShoeOutfitIndex].leftFoot.SetActive(false);
                }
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
