/*
 * Lists the three match states UserInput, That and Topic, numbered 0 to 2 by default.
 */
namespace AIMLbot.Utils
{
    public enum MatchState
    {
        UserInput,
        That,
        Topic
    }
}
