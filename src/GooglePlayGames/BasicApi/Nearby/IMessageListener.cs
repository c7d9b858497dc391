using System;

namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Listener to accept messages from remote devices.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// Accepts a message from the given endpoint in the data and marks whether it
        /// was a reliable message.
        /// </summary>
        /// <param name="remoteEndpointId">The sender.</param>
        /// <param name="data">The data.</param>
        /// <param name="isReliableMessage">If <c>true</c> this is a reliable message.</param>
        void OnMessageReceived(String remoteEndpointId, byte[] data, bool isReliableMessage);

        /// <summary>
        /// Called when a remote endpoint is disconnected.
        /// </summary>
        /// <param name="remoteEndpointId">The endpoint identifier.</param>
        void OnRemoteEndpointDisconnected(String remoteEndpointId);
    }
}
