using Common.Managers.States;
using States;

/// <summary>
/// Maps a state to the ad context whose rules decide its interstitials.
/// </summary>
public static class AdsContext
{
    public enum ContextType { PAUSE, CHAT }

    /// <summary>
    /// The chat has its own context; every other state counts as a pause.
    /// </summary>
    public static ContextType StateToContextType(State state)
    {
        if (state is ChatBotState)
        {
            return ContextType.CHAT;
        }
        return ContextType.PAUSE;
    }

    public static string ContextTypeToStringId(ContextType contextType)
    {
        return contextType.ToString().ToLowerInvariant();
    }
}
