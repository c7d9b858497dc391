// Stand-ins for the outside SDKs the game names: the ad SDK (no ad network here: each request is
// printed and reported shown), PlayMaker's FSM, UnityToolbag's inspector attribute, the Google Play
// Games types the game's own declarations use, and the chat bot's web client (no server here).
using System;

namespace Heyzap
{
    public static class HeyzapAds
    {
        internal static bool bannerShown;

        public static void ShowMediationTestSuite()
        {
            UnityEngine.Engine.Print("ad mediation test suite");
        }

        public static void ShowInterstitial(string tag, Action<bool> onShown)
        {
            UnityEngine.Engine.Print("ad interstitial " + tag);
            onShown(true);
        }

        public static void ShowRewarded(string tag, Action<bool> onCompleted)
        {
            UnityEngine.Engine.Print("ad rewarded " + tag);
            onCompleted(true);
        }

        /// <summary>
        /// Printed when the banner comes or goes, not on every request.
        /// </summary>
        public static void ShowBanner(string position, Action<bool> onShown)
        {
            if (!bannerShown)
            {
                UnityEngine.Engine.Print("ad banner shown " + position);
            }
            bannerShown = true;
            onShown(true);
        }

        public static void HideBanner()
        {
            if (bannerShown)
            {
                UnityEngine.Engine.Print("ad banner hidden");
            }
            bannerShown = false;
        }
    }
}

public class PlayMakerFSM : UnityEngine.MonoBehaviour
{
}

namespace UnityToolbag
{
    public class ReorderableAttribute : Attribute
    {
    }
}

namespace Gameplay
{
    public class ChatBotWebData
    {
        public static readonly ChatBotWebData get = new ChatBotWebData();

        public void Initialize(Action onReady, Action<string> onError)
        {
            UnityEngine.Engine.Print("chat bot web data: no server here");
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum ResponseStatus
    {
    }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent
    {
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
    }

    public class TurnBasedMatch
    {
    }
}

namespace GooglePlayGames.BasicApi.Nearby
{
    public struct EndpointDetails
    {
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public struct SavedGameMetadataUpdate
    {
    }
}

namespace GooglePlayGames.Native
{
    public class PlatformConfiguration
    {
    }
}

namespace GooglePlayGames.Native.PInvoke
{
    public enum Status
    {
    }
}
