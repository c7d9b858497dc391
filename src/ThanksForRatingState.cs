/*
 * Thanks-for-rating popup state that adds nothing to CommonState.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThanksForRatingState : CommonState
{
}
