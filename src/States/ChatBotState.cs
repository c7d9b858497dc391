namespace States
{
    /// <summary>
    /// The chat bot screen: a DatingSimUIState that puts the chat UI prefab under the canvas with its
    /// ads. The chat itself is not part of this code.
    /// </summary>
    public class ChatBotState : DatingSimUIState
    {
    }
}
