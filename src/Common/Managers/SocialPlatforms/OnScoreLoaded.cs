/*
 * Delegate that receives a single IScore from the Unity social platforms API.
 */
using UnityEngine.SocialPlatforms;

namespace Common.Managers.SocialPlatforms
{
    public delegate void OnScoreLoaded(IScore score);
}
